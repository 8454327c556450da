/*
 * Reveals a Text label one character at a time. Start saves and clears the text, and TypeIn adds
 * the next character after each short wait until the full string is shown again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Typer : MonoBehaviour
{
    string Value;
    int i;
    // Start is called before the first frame update
    void Start()
    {
        Value = transform.GetComponent<Text>().text;
        transform.GetComponent<Text>().text = string.Empty;

        i = 0;
        StartCoroutine(TypeIn());
    }

    IEnumerator TypeIn()
    {
        while (transform.GetComponent<Text>().text.Length < Value.Length)
        {
            transform.GetComponent<Text>().text += Value[i];

            i++;
            // The wait lasts at least one frame, so at most one character appears per frame.
            yield return new WaitForSeconds(0.001f);
        }
    }
}
