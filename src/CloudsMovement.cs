using UnityEngine;

/// <summary>
/// Scrolls the texture horizontally at a rate of speed units per second.
/// </summary>
public class CloudsMovement : MonoBehaviour
{
    public float speed;
    Vector2 offset;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        offset = new Vector2( Time.time * speed,0);
        // Accessing .material creates a per-renderer material instance.
        transform.GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
