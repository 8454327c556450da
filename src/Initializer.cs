/*
 * Sets up and runs one timed driving level from saved preferences. Start unlocks the next level
 * entry, activates the selected car, applies the steering mode and picks the time limit,
 * destination and obstacles for the current level, then starts the countdown coroutine. Update
 * mutes car audio when sound is off, shows failure once the countdown sets TimeOver, and shows
 * completion when the car comes within 5 units of the destination. The pause, resume, restart and
 * menu methods manage Time.timeScale and which camera is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Initializer : MonoBehaviour
{
    public GameObject[] cars;

    public GameObject traffic;
    public GameObject traffic1;

    /// <summary>
    /// Adplay starts true in Start and is cleared the first time the level fails or completes.
    /// </summary>
    private bool Adplay;

    public GameObject PauseMenu, Destination, Car, LevelComplete,barrier2;
    public Text TimeDisplay,Distance;
    int LevelTime;
    /// <summary>
    /// LevelTimeDisplay sets this when the countdown reaches zero, and Update reads it every frame.
    /// </summary>
    bool TimeOver;
    public Renderer Carrender;
    public GameObject Audio;
    public GameObject car;
    public GameObject MainCamera;
    public GameObject secondryCamera;
    public GameObject Barriers;
    public GameObject Canvas;
   
    public GameObject LevelFailed;
    // Start is called before the first frame update
    void Start()
    {
        // Marks the following level as unlocked as soon as this level starts; for example, current
        // level 2 writes "Level3".
        PlayerPrefs.SetString("Level" + (int.Parse(PlayerPrefs.GetString("Level")) + 1), "unlocked");
        Adplay = true;
        // Restores normal time, because Pause sets the time scale to 0.
        Time.timeScale = 1;
        // "SelectedVehicle" indexes cars, so it must stay within the array bounds.
        cars[PlayerPrefs.GetInt("SelectedVehicle")].SetActive(true);
        
        RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;

        // Any other ControlType value leaves both steering flags in RCC_Settings as they were.
        if (PlayerPrefs.GetString("ControlType") == "Buttons")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
      if(PlayerPrefs.GetString("ControlType") == "Tilt")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
       if(PlayerPrefs.GetString("ControlType")=="Steer")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
        }
        // Each branch fixes the time limit and the destination marker's position and rotation.
        // Levels 6 and up also disable both traffic objects and enable Barriers, and from level 7
        // on barrier2 is enabled as well.
        if (int.Parse(PlayerPrefs.GetString("Level")) == 1)
        {
            LevelTime = 45; Destination.transform.position = new Vector3(108.54f, 2 , -68.2f);
            Destination.transform.eulerAngles = new Vector3(-90.047f,180, -180.02f);
        }
 
        else if (int.Parse(PlayerPrefs.GetString("Level")) == 2)
        {
            LevelTime = 55;
            Destination.transform.position = new Vector3(89.67f , 2, 23.47f);
            Destination.transform.eulerAngles = new Vector3(-89.98f, 0, 93.444f);
        }
        
        else if (int.Parse(PlayerPrefs.GetString("Level")) == 3)
        {
            LevelTime = 65; Destination.transform.position = new Vector3(135.86f , 2 ,37.63f);
            Destination.transform.eulerAngles = new Vector3(-89.98f, 0, -0.819f);
            print("Level three");
        }

      
        else if(int.Parse(PlayerPrefs.GetString("Level"))==4)
        {
            LevelTime = 75;
            Destination.transform.position = new Vector3(164.8f, 2 ,76.6f);
            Destination.transform.eulerAngles = new Vector3(-89.98f, 180, -0.819f);
        }
        else if (int.Parse(PlayerPrefs.GetString("Level")) == 5)
        {
            LevelTime = 45;
            Destination.transform.position = new Vector3(101.9f , 2, 71.5f);
            Destination.transform.eulerAngles = new Vector3(-90.08f, 180, -7.531f);
            
        }
        else if(int.Parse(PlayerPrefs.GetString("Level"))==6)
        {
            Barriers.SetActive(true);
            traffic.SetActive(false);
            traffic1.SetActive(false);
            LevelTime = 45;
            Destination.transform.position = new Vector3(102.5f, 2 , -34.7f);
            Destination.transform.eulerAngles = new Vector3(-90.06f, 180, -90.30f);
        }
        else if (int.Parse(PlayerPrefs.GetString("Level")) == 7)
        {
            traffic.SetActive(false);
            traffic1.SetActive(false);
            Barriers.SetActive(true);
            barrier2.SetActive(true);
            LevelTime = 45;
            Destination.transform.position = new Vector3(164.5f, 2.1f ,20.7f);
            Destination.transform.eulerAngles = new Vector3(-90.06f, 180, 43.08f);
        }
        else if (int.Parse(PlayerPrefs.GetString("Level")) == 8)
        {
            traffic.SetActive(false);
            traffic1.SetActive(false);
            Barriers.SetActive(true);
            barrier2.SetActive(true);
            LevelTime = 45;
            Destination.transform.position = new Vector3(101.9f, 2 , 71.5f);
            Destination.transform.eulerAngles = new Vector3(-90.08f, 180, -7.531f);
            
        }
        else if (int.Parse(PlayerPrefs.GetString("Level")) == 9)
        {
            traffic.SetActive(false);
            traffic1.SetActive(false);
            Barriers.SetActive(true);
            barrier2.SetActive(true);
            LevelTime = 45;
            Destination.transform.position = new Vector3(101.9f, 2, 71.5f);
            Destination.transform.eulerAngles = new Vector3(-90.08f, 180, -7.531f);

        }
        else
        {
            // Any level number not matched above gets the shortest limit, 25 seconds.
            traffic.SetActive(false);
            traffic1.SetActive(false);
            Barriers.SetActive(true);
            barrier2.SetActive(true);
            LevelTime = 25;
            Destination.transform.position = new Vector3(101.9f, 2 , 71.5f);
            Destination.transform.eulerAngles = new Vector3(-90.08f, 180, -7.531f);
        }
        // The coroutine counts down from LevelTime and sets TimeOver at zero, and
        // StopAllCoroutines halts it on completion.
        StartCoroutine(LevelTimeDisplay(LevelTime));
    }

    // Update is called once per frame
    void Update()
    {
      
        // Muting is re-applied every frame while the sound is not "On".
        if(PlayerPrefs.GetString("Audio")!="On")
        {
            Muteaudio();
        }
        if (TimeOver)
        {
            if (Adplay)
            {
                Adplay = false;
                

                 
            }
           
            // Runs every frame while TimeOver is set, disabling the car and showing the failure
            // panel.
            car.SetActive(false);
            LevelFailed.SetActive(true);
           
        }
        // The distance is cut down to a whole number, so 5.9 shows "5" and does not yet count as
        // arrival.
        Distance.text = ((int)Vector3.Distance(Car.transform.position, Destination.transform.position)).ToString();

        // Within 5 units counts as reaching the goal and stops the clock; this runs every frame
        // while there.
        if (int.Parse(Distance.text) < 5)
        {
            // Stopping the countdown first keeps TimeOver from being set after the goal is
            // reached.
            StopAllCoroutines();
            Unlocker();
            LevelComplete.SetActive(true);
            secondryCamera.SetActive(true);
            MainCamera.SetActive(false);
            if (Adplay)
            {
                Adplay = false;
               
            }
        }
    }

    /// <summary>
    /// Counts down one second per step and writes the time as "0M:SS". For 65 seconds, minute
    /// starts at 1; then 64 shows "01:04" and 59 shows "00:59".
    /// </summary>
    public IEnumerator LevelTimeDisplay(int time)
    {
        int minute = time/60;
        while (time > 0)
        {
            time -= 1;
            // The minute digit drops as the seconds go below a whole minute: 60 reads 01:00, 59 00:59.
            if (time%60==59)
            {
                minute -= 1;
            }
            if(time>=60)
            {
                // time - (time/60)*60 is the seconds part; for example, 64 gives 4, which is
                // padded to "04".
                if (time - (time/60) * 60 > 9)
                {
                    TimeDisplay.text = "0" + minute.ToString() + ":" + (time - (time/60) * 60).ToString();
                }
                else
                {
                    TimeDisplay.text = "0" + minute.ToString() + ":0" + (time - (time / 60) * 60).ToString();
                }
            }
            else if (time > 9)
            {
                // Below a minute the seconds are simply time, and minute has already reached 0.
                TimeDisplay.text = "0" + minute.ToString() + ":" + time.ToString();
            }
            else
            {
                TimeDisplay.text = "0" + minute.ToString() + ":0" + time.ToString();
            }
            // WaitForSeconds uses scaled time, so the countdown freezes while Pause holds
            // timeScale at 0.
            yield return new WaitForSeconds(1f);
        }

        // After the loop the display is set to "00:00" before TimeOver starts the failure handling
        // in Update.
        TimeDisplay.text = "00:00";
        TimeOver = true;
    }




    /// <summary>
    /// Brings back the main camera; Resume calls this through Invoke one second after unpausing.
    /// </summary>
    public void test()
    {
        secondryCamera.SetActive(false);
        MainCamera.SetActive(true);
    }
    /// <summary>
    /// Writes the "locked" key for the next level; for example, level 3 sets "locked4" to
    /// "unlocked". Levels outside 1 to 9 write nothing. Update calls this every frame while the car
    /// stays at the destination.
    /// </summary>
    public void Unlocker()
    {
        
        if(PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetString("locked2", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetString("locked3", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetString("locked4", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetString("locked5", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetString("locked6", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetString("locked7", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetString("locked8", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetString("locked9", "unlocked");
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetString("locked10", "unlocked");
        }
    }
    public void Resume()
    {
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
        // Invoke uses scaled time, so the one-second delay before test runs only because timeScale
        // is already back to 1.
        Invoke("test", 1f);
    }
    public void Pause()
    {
        secondryCamera.SetActive(true);
        MainCamera.SetActive(false);
        // Freezes physics, the countdown and Invoke timers until Resume, Restart or GotoMain set
        // the scale back to 1.
        Time.timeScale = 0;
        PauseMenu.SetActive(true);
       
    }
    public void Restart()
    {
        Time.timeScale = 1;
        // Reloads the level scene by build index 1, so Start reads the saved level again.
        SceneManager.LoadScene(1);

        
    }
    public void NextLevel()
    {
        int level = PlayerPrefs.GetInt("Level");
        // Level 10 is the last one, so at 10 the same level is played again.
        if(level!=10)
        {
            PlayerPrefs.SetInt("Level", level + 1);
        }
        Restart();
    }
    public void GotoMain()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    void Muteaudio()
    {
        // Looks up the "All Audio Sources" child of the car on every call and mutes the
        // AudioSource on each of its direct children, so each child must have one.
        Audio = car.transform.Find("All Audio Sources").transform.gameObject;
        for (int i = 0; i < Audio.transform.childCount; i++)
        {
            Audio.transform.GetChild(i).transform.GetComponent<AudioSource>().mute = true;
        }
    }

}
