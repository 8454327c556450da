/*
 * Runs this object's Animator only while the object tagged "Car" is within ActiveDistance, and
 * pauses the animation otherwise. The distance is checked again every frame.
 */
using UnityEngine;

public class GateDistance : MonoBehaviour
{
    public float ActiveDistance;
  

    // Update is called once per frame
    void Update()
    {
        float dist = Vector3.Distance(GameObject.FindGameObjectWithTag("Car").transform.position, transform.position);

       if(dist<= ActiveDistance)
        {
            transform.GetComponent<Animator>().enabled = true;
        }
       else
        {
            transform.GetComponent<Animator>().enabled = false;
        }

    }

}
