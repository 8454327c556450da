using UnityEngine;

/// <summary>
/// Holds references only; it has no behaviour.
/// </summary>
public class ScreenEffect : MonoBehaviour
{
    [SerializeField]
    GameObject Car;
    public GameObject Particle;
 
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
