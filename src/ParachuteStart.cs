using UnityEngine;

/// <summary>
/// Starts spline movement when the car enters its trigger.
/// </summary>
public class ParachuteStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        print(col.transform.root.gameObject.tag);
        // Tag is checked on the root so any car collider triggers it.
        if(col.transform.root.gameObject.tag=="Car" && transform.GetComponent<SWS.splineMove>()!=null)
        {
            transform.GetComponent<SWS.splineMove>().enabled=true;
        }
    }
}
