/*
 * Plays this object's sound only near the car: Start mutes or unmutes the AudioSource from the
 * saved "Audio" preference, and each frame the source is switched on within 200 units of the
 * object tagged "Car" and off beyond that distance.
 */
using UnityEngine;

public class AeroplaneAudio : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetString("Audio") == "On")
        {
            transform.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            transform.GetComponent<AudioSource>().mute = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        float dist = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Car").transform.position);

        if (dist < 200)
        {
            transform.GetComponent<AudioSource>().enabled = true;
        }

        else
        {
            transform.GetComponent<AudioSource>().enabled = false;
        }
    }
}
