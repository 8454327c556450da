using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Drives the in-race pause, resume, restart and next-level flow, and shows a progress bar while
/// the menu scene loads.
/// </summary>
public class GamePlay : MonoBehaviour {

	[Space(10f)]
	[Header("Level Selection GameObjects")]
	public GameObject[] Levels;
	public GameObject[] LockedLevels;               //Lock Icon

    [SerializeField]
    private GameObject ControlCanvas;
	[SerializeField]
	private Image LoadingBar;
	[SerializeField]
	private Text LoadingBarTex;
	[SerializeField]
	private GameObject Loading;

    public bool Paused;

    public static int counters = 0;

	AsyncOperation load;

    /// <summary>
    /// Applies the saved audio and steering preferences at race start, and resets the time scale in
    /// case the scene was entered while paused.
    /// </summary>
    void Start()
    {
        counters = 0;

        if (PlayerPrefs.GetString("Audio") != "On")
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }


        // A missing or unknown ControlType matches none of these branches, so the RCC steering
        // settings keep whatever values they already had.
        if (PlayerPrefs.GetString("ControlType") == "Button")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        if (PlayerPrefs.GetString("ControlType") == "Tilt")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        if (PlayerPrefs.GetString("ControlType") == "Steering")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
        }

        // Pause sets the time scale to 0, so it has to be restored here or the new race would
        // start frozen.
        Time.timeScale = 1;
    }
	// Update is called once per frame
	void Update () {
	
	}

	void Muteaudio()
	{
		GetComponent<AudioSource> ().mute = true;
		GameObject Audiocontainer= GameObject.FindGameObjectWithTag ("Car").transform.Find ("All Audio Sources").transform.gameObject;
		for (int i = 0; i < Audiocontainer.transform.childCount; i++) {
			Audiocontainer.transform.GetChild (i).transform.GetComponent<AudioSource> ().mute = true;
		}
	}
    /// <summary>
    /// Throws if the saved Level is empty or not a number, because int.Parse has no fallback.
    /// </summary>
    public void Next()
    {
        int Number = int.Parse(PlayerPrefs.GetString("Level"));
        Number = Number + 1;
        PlayerPrefs.SetString("Level", Number.ToString());
        // Invoke runs on scaled time, so this only fires while timeScale is above 0.
        Invoke("res", 0.1f);
    }
	/// <summary>
	/// The counter is pulled back by 2 on each even value, so it only ever alternates between 1 and
	/// 0.
	/// </summary>
	public void Pause()
	{
		counters++;
		ControlCanvas.SetActive (false);
		Paused = true;
		AudioListener.pause = true;
		GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<RCC_Camera>().enabled = false;
		if(counters % 2 == 0)
			counters -= 2;
		// Freezing the time scale also stalls WaitForSeconds and Invoke until Resume sets it back
		// to 1.
		Time.timeScale = 0;
 
		AdController.instance.OnPanelCha();
 
	}
	/// <summary>
	/// Each level button i is shown only when the key "Level(i+2)" holds a value; for example,
	/// button 0 depends on "Level2". LockedLevels must be at least as long as Levels.
	/// </summary>
	public void Locker()
	{
		for(int i = 0; i < Levels.Length;i++)
		{
			//si la siguiente pista esta vacia
			if (PlayerPrefs.GetString ("Level" + (i + 2)) == string.Empty)
			{
				
				//deshabilita la pista siguiente y habilita el Lock de la siguiente
				LockedLevels [i].SetActive (true);
				Levels [i].SetActive (false);
			}
			//si la siguiente pista contiene un valor
			if (PlayerPrefs.GetString ("Level" + (i + 2)) != string.Empty)
			{
				//Desactiva el Lock de la siguiente pista y habilita la siguiente pista
				LockedLevels [i].SetActive (false);
				Levels [i].SetActive (true);
			}
		}
	}
	void focus()
	{
		ControlCanvas.SetActive (true);
		GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<RCC_Camera>().enabled = true;
	}
	/// <summary>
	/// The time scale must be 1 before the Invoke below is scheduled, because a delayed call does
	/// not fire while time is frozen.
	/// </summary>
	public void Resume()
	{		
		if (PlayerPrefs.GetString("Audio") != "On")
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
		Paused = false;
		GetComponent<AudioSource> ().mute = false;
	
		Time.timeScale = 1;
		Invoke ("focus",0.1f);
	}
	/// <summary>
	/// Activation is held back so EndWait can draw the bar first and then release the scene itself.
	/// </summary>
	public void MainMenu()
	{
		Time.timeScale = 1;
		Loading.SetActive (true);
		load = SceneManager.LoadSceneAsync (1);
		load.allowSceneActivation = false;
		StartCoroutine (EndWait());
	}
    /// <summary>
    /// Both Restart and Next end up here, and both load the race again, scene index 2.
    /// </summary>
    void res()
    {
		GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<RCC_Camera>().enabled = true;
        load = SceneManager.LoadSceneAsync(2);
        load.allowSceneActivation = false;
        StartCoroutine(EndWait());
    }
    public void Restart()
	{
		Time.timeScale = 1;
		Loading.SetActive (true);
        Invoke("res", 0.1f);
    }
    public void SaveSelectedLevel()
    {
    }
    /// <summary>
    /// Unity reports progress only up to 0.9 while activation is held, so the bar is scaled by
    /// 1/0.9. For example, progress 0.45 gives a fill of 0.5 while the label reads 45%, because the
    /// label uses the unscaled value.
    /// </summary>
    IEnumerator EndWait()
	{
		yield return new WaitForSeconds (0.3f);
		float percentage;


		while (!load.isDone)
		{
			if (load.progress < 0.9f) {
				LoadingBar.fillAmount = load.progress / 0.9f;
				percentage = load.progress * 100;
				LoadingBarTex.text = (int)percentage + "%";
			} else {
				LoadingBar.fillAmount = load.progress / 0.9f;
				percentage = (load.progress / 0.9f) * 100;
				LoadingBarTex.text = 100 + "%";
				// Releasing activation is the only way isDone can become true; without this line
				// the loop would never end.
				load.allowSceneActivation = true;
			}

			yield return null;
		}
		yield return load;
	}
}
