/*
 * Keeps a sound toggle, its sprite, one AudioSource and the saved "Audio" preference in step.
 * OnEnable reads the preference into the toggle, and AudioControl, called when the toggle changes,
 * writes the toggle state back to the preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    public Sprite On, Off;
    public AudioSource audio;
    bool check;
   
    void OnEnable()
    {
        // Any stored value other than "On", including no value saved yet, shows the toggle as off
        // and mutes the source.
        if (PlayerPrefs.GetString("Audio") != "On")
        {
            transform.GetComponent<Image>().sprite = Off;
            transform.GetComponent<Toggle>().isOn = false;
            audio.mute = true;
        }
        else
        {
            transform.GetComponent<Image>().sprite = On;
            transform.GetComponent<Toggle>().isOn = true;
            audio.mute = false;
        }
    }
    public void AudioControl()
    {
        if (transform.GetComponent<Toggle>().isOn)
        {
            transform.GetComponent<Image>().sprite = On;
            audio.mute = false;
           
            PlayerPrefs.SetString("Audio", "On");
        }
        else
        {
            transform.GetComponent<Image>().sprite = Off;
            audio.mute = true;

            PlayerPrefs.SetString("Audio", "off");
        }
    }
}
