using UnityEngine;

/// <summary>
/// Object hangs without gravity until the car comes within ActiveDistance.
/// </summary>
public class DistanceAction : MonoBehaviour
{
    public  float ActiveDistance;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float dist = Vector3.Distance(GameObject.FindGameObjectWithTag("Car").transform.position, transform.position);

        if (dist <= ActiveDistance)
        {
            transform.GetComponent<Rigidbody>().useGravity = true;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.transform.root.gameObject.tag == "Car")
        {
            // Removed four seconds after the car hits it; repeat hits only schedule more destroy
            // calls.
            Destroy(transform.gameObject,4f);
        }
    }
}
