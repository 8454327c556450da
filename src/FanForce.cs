/*
 * Pushes the rigidbodies around the fan away while the car is inside its trigger. On each physics
 * step, OnTriggerStay sets the force from the car's speed, and AddForceToColliders applies an
 * impulse explosion within Radius.
 */
using System.Collections.Generic;
using UnityEngine;

public class FanForce : MonoBehaviour
{
    public float explosionForce=4f;
    public float Radius;
    public Collider[] col;
    public List<Rigidbody> Rigid;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void AddForceToColliders()
    {
        col = Physics.OverlapSphere(transform.position, Radius);
        Rigid = new List<Rigidbody>();

        foreach (var c in col)
        {
            // A body with several colliders is listed only once, so it is pushed only once per
            // step.
            if (c.attachedRigidbody != null && !Rigid.Contains(c.attachedRigidbody))
            {
                Rigid.Add(c.attachedRigidbody);
            }
        }

        foreach (var r in Rigid)
        {
            r.AddExplosionForce(explosionForce, transform.position, Radius, 1, ForceMode.Impulse);
        }

    }
    private void OnTriggerStay(Collider col)
    {
        if (col.transform.root.gameObject.tag == "Car")
        {
            // The force grows with the car's speed; for example, 20 units per second gives a force
            // of 170.
            explosionForce = col.transform.root.gameObject.GetComponent<Rigidbody>().velocity.magnitude + 150;
            AddForceToColliders();
        }
    }
}
