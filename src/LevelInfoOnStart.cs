/*
 * Shows the level number and plays a 3, 2, 1, Go countdown before handing over the controls. Start
 * mutes the four countdown sounds unless audio is "On" and writes the level label. Update
 * activates each countdown object in turn once the previous one's animation has played through.
 * After Go, it makes the control group visible and disables this object, which ends the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelInfoOnStart : MonoBehaviour
{
    [SerializeField]
     Text Info;
    [SerializeField]
    GameObject _3,_2, _1, _Go;
   
    [SerializeField]
    CanvasGroup control;
    // Start is called before the first frame update
    void Start()
    {

       

        if (PlayerPrefs.GetString("Audio") != "On")
        {
            _3.GetComponent<AudioSource>().mute = true;
            _2.GetComponent<AudioSource>().mute = true;
            _1.GetComponent<AudioSource>().mute = true;
            _Go.GetComponent<AudioSource>().mute = true;
        }
        
        // Levels outside 1 to 8 leave the label text unchanged, and a "Level" string that is not a
        // number makes int.Parse throw.
        if (int.Parse(PlayerPrefs.GetString("Level")) == 1)
        {
            Info.text = "Level - 1";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 2)
        {
            Info.text = "Level - 2";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 3)
        {
            Info.text = "Level - 3";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 4)
        {
            Info.text = "Level - 4";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 5)
        {
            Info.text = "Level - 5";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 6)
        {
            Info.text = "Level - 6";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 7)
        {
            Info.text = "Level - 7";
        }
        if (int.Parse(PlayerPrefs.GetString("Level")) == 8)
        {
            Info.text = "Level - 8";
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_3.activeInHierarchy)
        {
          // A normalizedTime above 2 means the current state has run past twice its length, so
          // each number stays up for at least two animation cycles.
          if( _3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime>2)
            {
                _3.SetActive(false); _2.SetActive(true);
            }
        }
        if (_2.activeInHierarchy)
        {
            if (_2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 2)
            {
                _2.SetActive(false); _1.SetActive(true);
            }
        }
        if (_1.activeInHierarchy)
        {
            if (_1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 2)
            {
                _1.SetActive(false); _Go.SetActive(true);
            }
        }
        if(_Go.activeInHierarchy)
        {
             if (_Go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 2)
            {
                   // Setting alpha to 1 reveals the controls, and disabling this object stops
                   // these per-frame checks.
                   control.alpha = 1;
                gameObject.SetActive(false);
            }
        }
    }
}
