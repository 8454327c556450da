/*
 * Raises a configurable UnityEvent when something enters this object's trigger or collides with
 * it, and each path can be switched off on its own. ApplyForce knocks nearby bodies away.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
    //This script will call an event if the unit touches more specific on collider/trigger
    public class EventCollisionTrigger : MonoBehaviour
    {
        public UnityEvent myEvent;
        public bool onTrigger = true, onCollision = true;

        void OnTriggerEnter(Collider other)
        {
            if (!onTrigger) return;
            myEvent.Invoke();
        }
        void OnCollisionEnter(Collision other)
        {
            if (!onCollision) return;
            myEvent.Invoke();
        }
        //KnockBack animation (hit by car)
        public void ApplyForce(int power)
        {
            Vector3 pos = transform.position;
            float radius = 5.0F;

            // Gathers every collider within 5 units of this object, including its own collider if
            // it has one.
            Collider[] colliders = Physics.OverlapSphere(pos, radius);
            foreach (Collider hit in colliders)
            {
                //disable navMove
                navMove navMoves = hit.GetComponent<navMove>();
                // A navMove agent is stopped, its NavMeshAgent is disabled and its collider is
                // made solid, so physics rather than navigation moves it after the blast.
                if (navMoves != null)
                {
                    navMoves.Stop();
                    hit.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                    hit.isTrigger = false;
                }

                Rigidbody rb = hit.GetComponent<Rigidbody>();

                // The upwards modifier of 100 moves the force's origin far below the centre, so
                // bodies are thrown mostly upward. The force falls from power at the centre to
                // zero at the 5-unit radius.
                if (rb != null)        
                    rb.AddExplosionForce(power, pos, radius,100);
            }
        }
    }
}
