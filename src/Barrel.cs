using UnityEngine;

/// <summary>
/// Barrel stays kinematic until the car comes within Distance, then falls under physics.
/// </summary>
public class Barrel : MonoBehaviour
{
    public float Distance;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        float dist = Vector3.Distance(GameObject.FindGameObjectWithTag("Car").transform.position, transform.position);

        if (dist <= Distance)
        {
            transform.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        // Only hits from objects parented under "Cars" show the first child, such as an effect.
        if (col.transform.parent != null && col.transform.parent.gameObject.name == "Cars")
        {

            transform.GetChild(0).gameObject.SetActive(true);


        }
    }
}
