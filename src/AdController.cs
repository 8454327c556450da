using UnityEngine;

/// <summary>
/// Passes the interstitial, privacy and customer service requests on to the Android activity.
/// </summary>
public class AdController : MonoBehaviour
{
    public static AdController instance;

    void Awake()
    {
        instance = this;
    }

    public void OnPanelCha()
    {
        CallActivity("OnPanelCha");
    }

    public void YinSi()
    {
        CallActivity("YinSi");
    }

    public void KeFu()
    {
        CallActivity("KeFu");
    }

    void CallActivity(string method)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(method);
            }
        }
    }
}
