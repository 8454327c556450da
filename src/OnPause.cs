/*
 * Resets the shared static counter to 0 when enabled, and one second later FunFor raises it to 1,
 * which is odd, so it stays at 1.
 */
using UnityEngine;

public class OnPause : MonoBehaviour
{
  public static int counters=0;
    private void OnEnable()
    {
       
        counters = 0;
        Invoke("FunFor", 1f);
    }

    void FunFor()
    {
        counters += 1;
        if (counters % 2 == 0)
        {
            counters -= 2;
        }
    }

}
