/*
 * Drives a login panel through Android calls and a saved "denglu" flag. With sceneindex 0 it asks
 * the Android activity to run Login at Start and loads "MainMenu" one second later. With
 * sceneindex 1 it checks the flag every frame, showing the panel while the flag is 1 and hiding it
 * while it is 0. LoginSetTrue, LoginSetFalse and QQCallBack set the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DengLu : MonoBehaviour
{
 
    public int sceneindex;

    public GameObject DengLuPanel;
    // Start is called before the first frame update
    void Start()
    {
        if (sceneindex == 0)
        {
            // Login is called at once, while the scene switch is queued to run one second later.
            Invoke("LoadStart", 1f);
            Login();
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (sceneindex == 1)
        {
            // A flag value other than 0 or 1 leaves the panel as it was.
            if (PlayerPrefs.GetInt("denglu") == 0)
            {
                DengLuPanel.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("denglu") == 1)
            {
                DengLuPanel.SetActive(true);
            }
        }
        
       
        

    }

    public void LoadStart()
    {

        SceneManager.LoadScene("MainMenu");
    }


    public void QQCallBack()
    {
      
        PlayerPrefs.SetInt("denglu", 0);
        DengLuPanel.SetActive(false);



    }

    public void QQdengLu()
    {
        Debug.Log("QQ登录");
        // Each of these calls reaches the current Android activity through UnityPlayer and invokes
        // a Java method of the given name. They only work in an Android build where the activity
        // defines that method.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("QQdenglu");
            }
        }
    }

    public void WeiXindengLu()
    {
        Debug.Log("微信登录");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("WeiXindenglu");
            }
        }
    }





    public void Login()
    {

        Debug.Log("登录方法接收");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Login");
            }
        }
    }

    public void LoginSetFalse()
    {
        PlayerPrefs.SetInt("denglu", 0);
    }
    public void LoginSetTrue()
    {
        PlayerPrefs.SetInt("denglu", 1);
    }
}
