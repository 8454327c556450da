/*
 * Launches the car upward when it enters this trigger faster than 15 units per second, and turns
 * off its gravity for one second before FallDown turns it back on.
 */
using UnityEngine;

public class JumpForce : MonoBehaviour
{
    Rigidbody Car;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FallDown()
    {
        Car.useGravity = true;
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.gameObject.tag == "Car")
        {
            if (col.transform.root.gameObject.GetComponent<Rigidbody>().velocity.magnitude > 15)
            {
                // The body is kept in Car so that the delayed FallDown can turn its gravity back
                // on.
                Car= col.transform.root.gameObject.GetComponent<Rigidbody>();
                col.transform.root.gameObject.GetComponent<Rigidbody>().AddForce(0, 100000, 0);
                col.transform.root.gameObject.GetComponent<Rigidbody>().useGravity = false;
                Invoke("FallDown", 1f);
            }
        }
    }
}
