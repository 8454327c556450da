/*
 * Moves this object back to its first position and shows its first child again when disabled, and
 * hides that child on any collision.
 */
using UnityEngine;

public class GarageCars : MonoBehaviour
{
    public Vector3 InitialPosition;
    // Start is called before the first frame update
    void Start()
    {
        InitialPosition = transform.position;
    }
    private void OnDisable()
    {
        transform.position = InitialPosition;
        transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OnCollisionEnter()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
