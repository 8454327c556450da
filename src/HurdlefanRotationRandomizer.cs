using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the fan animation after a random 0.1–1.5 s delay so fans are out of step.
/// </summary>
public class HurdlefanRotationRandomizer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Randomize());
    }

    IEnumerator Randomize()
    {
        yield return new WaitForSeconds(Random.Range (0.1f,1.5f));
        transform.GetComponent<Animator>().enabled = true;
    }
}
