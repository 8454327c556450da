/*
 * Drives the main menu scene. On start it seeds first-run defaults, applies the saved audio
 * setting and shows the saved car. The player can then browse cars, buy locked ones with coins,
 * and pick a level and a control type, after which scene 2 loads asynchronously. Progress lives in
 * PlayerPrefs under keys such as Coins, Audio, SelectedVehicle, Vehicle{index}, Level and
 * ControlType, and GamePlay reads Audio, Level and ControlType. CurrentActiveCarIndex is the
 * shared cursor: Next and Previous move it, CarsLocker turns it into a Select or Buy label, and
 * the selection and purchase handlers read that label back to decide what to do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Manager : MonoBehaviour {
    [Space(10f)]
    [Header("Menu GameObjects")]
    [SerializeField]
    private GameObject StartLoading;                            //渐变图片
    [SerializeField]
    private GameObject MainMenu;                                //主界面
    [SerializeField]
    private GameObject CarSelection;                            //选车与购买界面
    [SerializeField]
    private GameObject CarParchasePanel;                        //购买窗口
    [SerializeField]
    private GameObject LevelSelection;                          //选择关卡窗口
    [SerializeField]
    private GameObject ControlSelection;                        //选择操作模式窗口
    [SerializeField]
    private GameObject ExitMenu;                                //退出窗口
    [SerializeField]
    private GameObject StoreMenu;
    [SerializeField]
    private GameObject EndLoading;                              //关卡读取图片
    [SerializeField]
    private GameObject Scroller;                                //背景滚动

	[SerializeField]
	private GameObject Sound;                                   //开关声音的图片

    [SerializeField]
    private Image LoadingBar;                                   //读取条
    [SerializeField]
	private Text LoadingBarTex;                                 //读取条文本  


    [SerializeField]
    private Sprite On;                                          //声音开关图片
    [SerializeField]
    private Sprite Off;

    [Space(10f)]
    [Header("Car Selection GameObjects")]
    [SerializeField]
    private int CurrentActiveCarIndex;                          //当前选中的索引车辆
    [SerializeField]
    private GameObject LockIcon;                                //Lock图片
    [SerializeField]
    private GameObject SelectButton;                            //选择窗口（Select）
    [SerializeField]
    private Text StoreHeading;                                  //Store窗口车名
    [SerializeField]
    private Text InfoText;                                      //通关提示文本
    [SerializeField]
    private Text Coins;                                         //Coin文本
    [SerializeField]
    private Text Price;                                         //车辆价格文本
    [SerializeField]
    private Text DiscriptionText;                               //Spend coin购买描述文本
    [SerializeField]
    private GameObject[] AdsResult;
    [SerializeField]
    private GameObject[] Cars;          /*all car prefabs*/     //所有车辆预制体


	[Space(10f)]
	[Header("Level Selection GameObjects")]
	[SerializeField]
	private GameObject[] Levels;                                //选关图片
	[SerializeField]
	private GameObject[] LockedLevels;							//Lock图片
	/// <summary>
	/// Assigned by StoreControl and polled by EndWait, so it must be set before EndWait starts.
	/// </summary>
	AsyncOperation load;


    void Start()
    {

		Time.timeScale = 1;
		// Runs before CurrentActiveCarIndex is loaded from PlayerPrefs, so it names the car at the
		// inspector index. HideInactiveCarsAndShowActiveOnly later overwrites it for indices 0 to
		// 4.
		InfoText.text = (CurrentActiveCarIndex + 1) +"- "+ Cars [CurrentActiveCarIndex].name;
        // A missing FirstTime key marks the first launch. Audio then defaults to on and the wallet
        // starts at 100 coins.
        if (PlayerPrefs.GetString("FirstTime") == string.Empty)
        {
            PlayerPrefs.SetString("Audio", "On");
            PlayerPrefs.SetInt("Coins", 100);
            PlayerPrefs.SetString("FirstTime", "False");
        }

        if (PlayerPrefs.GetString("Audio") == "On")
        {
            Sound.GetComponent<Image>().sprite = On;
            Sound.GetComponentInChildren<Text>().text = "Sound On";
            GetComponent<AudioSource>().mute = false;
            AudioListener.pause = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
            Sound.GetComponent<Image>().sprite = Off;
            Sound.GetComponentInChildren<Text>().text = "Sound Off";
            AudioListener.pause = true;
        }


        // The coroutine runs synchronously up to its first yield, so the start image, the menu and
        // the scroller are active before the car and level setup below.
        StartCoroutine(StartWait());
        // GetInt returns 0 when the key is missing, so a fresh install starts on the
        // always-unlocked first car.
        CurrentActiveCarIndex = PlayerPrefs.GetInt("SelectedVehicle");

        HideInactiveCarsAndShowActiveOnly();
        Locker();
        CarsLocker();
        if (CurrentActiveCarIndex == 0)
        {
            InfoText.text = string.Empty;
        }
    }
    public void AudioControl()
    {
        // The current state comes from the clicked button's label, not from PlayerPrefs, so that
        // label must match the saved Audio value. Start keeps the two in step. AudioListener.pause
        // works globally, while mute only touches this object's source.
        if (EventSystem.current.currentSelectedGameObject.GetComponentInChildren<Text>().text == "Sound On")
        {
            GetComponent<AudioSource>().mute = true;
            Sound.GetComponentInChildren<Text>().text = "Sound Off";
            Sound.GetComponent<Image>().sprite = Off;
            AudioListener.pause = true;
            PlayerPrefs.SetString("Audio", "Off");
        }
        else
        {
            Sound.GetComponentInChildren<Text>().text = "Sound On";
            Sound.GetComponent<Image>().sprite = On;
            AudioListener.pause = false;
            GetComponent<AudioSource>().mute = false;
            PlayerPrefs.SetString("Audio", "On");
        }

    }
	void Update ()
	{
		if (MainMenu.activeInHierarchy) 
		{
            // Looks up the Coin-tagged object on every frame the main menu is visible, so the
            // shown balance follows any change to PlayerPrefs.
            GameObject.FindGameObjectWithTag("Coin").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins", 0).ToString();
		}
		if (CarSelection.activeInHierarchy)
		{
			// A Select label means the car is owned, so the unlock hint is cleared.
			if (SelectButton.transform.Find ("Text").GetComponent<Text> ().text == "Select") 
			{
				InfoText.text = string.Empty;
			}
			//If end of stock limit (Left)
			if (CurrentActiveCarIndex >= Cars.Length - 1) {
				CarSelection.transform.Find ("Next").gameObject.SetActive (false);
			} else {
				CarSelection.transform.Find ("Next").gameObject.SetActive (true);
			}

			//If end of stock limit (Right)
			if (CurrentActiveCarIndex <= 0) {
				CarSelection.transform.Find ("Previous").gameObject.SetActive (false);
			} else {
				CarSelection.transform.Find ("Previous").gameObject.SetActive (true);
			}

		}
	}

	/// <summary>
	/// Deactivates every car except the current one, then activates that one. InfoText is cleared
	/// for index 0 and gets an unlock hint for indices 1 to 4. For index 5 or more it keeps the
	/// previous car's text until Update clears it on a Select label.
	/// </summary>
	public void HideInactiveCarsAndShowActiveOnly(){
		for (int i = 0; i < Cars.Length; i++) {
			if (i != CurrentActiveCarIndex) {
				Cars [i].SetActive (false);
			}
		}

		Cars [CurrentActiveCarIndex].SetActive (true);


		if (CurrentActiveCarIndex == 0)
		{
			InfoText.text = string.Empty;
		}
		if (CurrentActiveCarIndex == 1) 
		{
			InfoText.text = "通过第三关后可选择";
		}
		if (CurrentActiveCarIndex == 2) 
		{
			InfoText.text = "通过第四关后可选择";
		}
		if (CurrentActiveCarIndex == 3) 
		{
			InfoText.text = "通过第五关后可选择";
		}
		if (CurrentActiveCarIndex == 4)
		{
			InfoText.text = "通过第六关后可选择" ;
		}
	}


	/// <summary>
	/// Turns ownership of the current car into the SelectButton label, font size and lock icon,
	/// which other methods read back. Car 0 always shows Select. For any other index, the key
	/// Vehicle{index} decides: empty gives Buy at size 15 with the lock shown, and any value gives
	/// Select at size 20. For example, index 3 with no Vehicle3 key shows Buy. Both loops act only
	/// when i equals the current index.
	/// </summary>
	void CarsLocker()
    {
		//Always keep the first car unlocked
		if (CurrentActiveCarIndex == 0) 
		{
            //调整“Select/price"的字体大小
			SelectButton.transform.Find ("Text").GetComponent<Text>().fontSize = 20;
            //标记“Select"
			SelectButton.transform.Find ("Text").GetComponent<Text> ().text = "Select";
            //将“Lock"禁用
			LockIcon.SetActive (false);
		}



		for (int i = 1; i < Cars.Length; i++)
		{
			//如果当前显示的车辆解锁值为空，即未解锁
            if (CurrentActiveCarIndex == i &&PlayerPrefs.GetString("Vehicle" + i) ==string.Empty)
			{
                //修改字体大小
				SelectButton.transform.Find ("Text").GetComponent<Text>().fontSize = 15;
                //标记为“Buy"
				SelectButton.transform.Find ("Text").GetComponent<Text> ().text = "Buy";
                //标记为“Lock"
				LockIcon.SetActive (true);
			}

		}
		for (int i = 1; i < Cars.Length; i++) 
		{
            //如果当前显示的车辆解锁值含有数据，即已解锁
            if (CurrentActiveCarIndex == i &&PlayerPrefs.GetString("Vehicle" + i)!=string.Empty)
			{
                //调整字体大小
				SelectButton.transform.Find ("Text").GetComponent<Text>().fontSize = 20;
                //标记为“Select"
				SelectButton.transform.Find ("Text").GetComponent<Text> ().text = "Select";
                //禁用Lock图片
				LockIcon.SetActive (false);
			}

		}
	}
	//Carousel Controller‘s
	public void Next(){
		// Clamped so the index never passes the last car. CarsLocker and the car swap both read
		// the new index.
		if (CurrentActiveCarIndex < Cars.Length - 1) {
			CurrentActiveCarIndex++;
		}
		CarsLocker ();
		HideInactiveCarsAndShowActiveOnly ();
	}

	public void Previous(){
		// Stops at 0, mirroring the clamp in Next.
		if (CurrentActiveCarIndex > 0) {
			CurrentActiveCarIndex--;
		}
		CarsLocker ();
		HideInactiveCarsAndShowActiveOnly ();
	}
	/// <summary>
	/// Shows level button i and hides its lock when the key Level{i+2} holds any value, and does
	/// the reverse otherwise. With three buttons, the keys checked are Level2, Level3 and Level4.
	/// Both ifs test the same key, so exactly one of them runs per button.
	/// </summary>
	void Locker()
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

	//Spend coin To unlock car dicription;
	public void FinalDiscriptionCoin()
	{
        //car price
		if (int.Parse (Coins.text) - int.Parse (Price.text) >= 0) {
			// Coins.text and Price.text must hold integers, which CoinInfoAndPrice provides. An
			// exact match passes: 350 coins against a price of 200 reports 150 remaining, while
			// 150 against 200 gives the Not Enough Credit text.
			DiscriptionText.text = "Your Current Credit Is " + Coins.text + "\n\rYou want to purchase " + Cars [CurrentActiveCarIndex].name+ " for " + Price.text + "\n\r Your Remainig Credit Will Be " + (int.Parse (Coins.text) - int.Parse (Price.text));
		} else {
			DiscriptionText.text = "Not Enough Credit";
		}
	}

	public void FinalDiscriptionIAP(){
		DiscriptionText.text = "\n\rYou want to purchase " + Cars[CurrentActiveCarIndex].name + " for  Rs 100/- ";
	}

	//Car Info And credit balance,price info
	void CoinInfoAndPrice()
	{
		// Coins.text is refreshed from PlayerPrefs here, and the coin purchase methods later parse
		// this text instead of reading PlayerPrefs.
		StoreHeading.text = "Store - " + Cars [CurrentActiveCarIndex].name;
		Coins.text = PlayerPrefs.GetInt ("Coins").ToString();
		// Prices are 100 times the index for cars 1 to 8 and 1000 for car 9. For index 0 or above
		// 9, Price.text keeps whatever it held before.
		if (CurrentActiveCarIndex == 1)
		{
			Price.text = "100";
		}
		if (CurrentActiveCarIndex == 2)
		{
			Price.text = "200";
		}
		if (CurrentActiveCarIndex == 3)
		{
			Price.text = "300";
		}
		if (CurrentActiveCarIndex == 4)
		{
			Price.text = "400";
		}
		if (CurrentActiveCarIndex == 5)
		{
			Price.text = "500";
		}
		if (CurrentActiveCarIndex == 6)
		{
			Price.text = "600";
		}
		if (CurrentActiveCarIndex == 7)
		{
			Price.text = "700";
		}
		if (CurrentActiveCarIndex == 8)
		{
			Price.text = "800";
		}
		if (CurrentActiveCarIndex == 9)
		{
			Price.text = "1000";
		}

	}
    //the save selected car is pressed by the player,so this car should be use for the rest of the level
    // so we save the current index of the cars array.This value can be accessed everywhere in the entire game.
    public void SaveSelectedVehicleAndAds()
    {

        Debug.Log("Ok");

        // The button label decides whether selection is allowed; a "Buy" label opens the purchase panel.
        if (SelectButton.transform.Find ("Text").GetComponent<Text> ().text == "Select") 
		{
			// Start restores this saved index on the next visit to the menu.
			PlayerPrefs.SetInt("SelectedVehicle" ,CurrentActiveCarIndex);
			CarSelection.SetActive (false);
			LevelSelection.SetActive (true);
		} else 
		{
			// Price and balance are filled in as the panel opens, and FinalDiscriptionCoin and
			// UnlockViaCoin depend on them.
			CarParchasePanel.SetActive (true);
			CoinInfoAndPrice ();
		}
    }

	public void UnlockViaCoin()
	{
        //用金币购买，单个车辆价格
		if (int.Parse (Coins.text) - int.Parse (Price.text) >= 0) {
			// Any non-empty value unlocks, because CarsLocker only tests for emptiness. The new
			// balance comes from the displayed texts, so 300 coins and a price of 200 store 100.
			PlayerPrefs.SetString ("Vehicle" + CurrentActiveCarIndex, "Unlocked");
			PlayerPrefs.SetInt ("Coins", int.Parse (Coins.text) - int.Parse (Price.text));
			// Refreshes the label to Select, so the next press of the select button picks the car
			// instead of reopening the store.
			CarsLocker ();
            //提示文本用到
			AdsResult [2].SetActive (false);
			AdsResult [2].GetComponent<Animator> ().runtimeAnimatorController = Resources.Load ("NoInternet") as RuntimeAnimatorController;
			AdsResult [2].SetActive (true);
			CarParchasePanel.SetActive(false);
		} else {
			CarParchasePanel.SetActive(false);
			// Same restart pattern on entry 1 when the balance is short. Nothing is saved.
			AdsResult [1].SetActive (false);
			AdsResult [1].GetComponent<Animator> ().runtimeAnimatorController = Resources.Load ("NoInternet") as RuntimeAnimatorController;
			AdsResult [1].SetActive (true);
		}
	}

	//After selecting the level.preferences will keep that level for the entire game
    public void SaveSelectedLevel()
    {
	    // Stores the clicked button's GameObject name, so level buttons must be named with
	    // integers. GamePlay.Next parses this value with int.Parse and writes back the next
	    // number.
	    PlayerPrefs.SetString("Level", EventSystem.current.currentSelectedGameObject.name);
		LevelSelection.SetActive (false);
		ControlSelection.SetActive (true);
	}

	public void Exit(){
		Application.Quit ();
	}

	public void WatchAd_GetCoins()
	{
		// When offline, entry 0 replays with the NoInternet controller. When online, entry 2 is
		// only restarted with whatever controller it already has.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			AdsResult [0].SetActive (false);
			AdsResult [0].GetComponent<Animator> ().runtimeAnimatorController = Resources.Load ("NoInternet") as RuntimeAnimatorController;
			AdsResult [0].SetActive (true);
		} else {
				AdsResult [2].SetActive (false);
				AdsResult [2].SetActive (true);
		}
	}
    public void StoreControl()
    {
        // The clicked button's name becomes ControlType. GamePlay.Start reacts only to Button,
        // Tilt or Steering, so any other name leaves the steering settings as they were.
        PlayerPrefs.SetString("ControlType", EventSystem.current.currentSelectedGameObject.name);
        ControlSelection.SetActive(false);
        EndLoading.SetActive(true);
        // Activation is held back so EndWait can show progress and release the scene itself. Scene
        // index 2 is also the one GamePlay reloads.
        load = SceneManager.LoadSceneAsync(2);
        load.allowSceneActivation = false;
        StartCoroutine(EndWait());
    }

    void OnApplicationQuit()
    {
         // Saves only the day of the month, 1 to 31, not a full date.
         PlayerPrefs.SetInt("Last", DateTime.Now.Day);
    }

    void OnApplicationPause()
    {
        
    }
    public void More()
    {
    }
    public void YinSi()
    {
        AdController.instance.YinSi();
    }
    public void KeFu()
    {
        AdController.instance.KeFu();
    }
    public void RateUS()
    {
    }
    /// <summary>
    /// Counts the balance up one coin at a time, saving and redisplaying it after each step with a
    /// 0.01 s wait. Adding 50 to 100 takes 50 steps and ends at 150, and an amount of zero or less
    /// changes nothing. Each step needs a Coin-tagged object in the scene.
    /// </summary>
    IEnumerator AddCoins(int AddCoins)
    {
        int number_of_coins = PlayerPrefs.GetInt("Coins", 0);
        int Total = number_of_coins + AddCoins;


        while (number_of_coins<Total)
        {
			number_of_coins++;

            PlayerPrefs.SetInt("Coins", number_of_coins);
            GameObject.FindGameObjectWithTag("Coin").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins", 0).ToString();
			yield return new WaitForSeconds (0.01f);
        }
    }

	IEnumerator StartWait()
	{
		StartLoading.SetActive (true);
		MainMenu.SetActive (true);
		Scroller.SetActive (true);
		// Even this tiny wait resumes on a later frame, so the start image is visible for at least
		// one frame before it is hidden.
		yield return new WaitForSeconds (0.0001f);
        if (PlayerPrefs.GetString("Audio") != "On")
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }
		StartLoading.SetActive (false);
        if (PlayerPrefs.GetString("Rate") == string.Empty)
        {
            // Random.Range with integer arguments excludes the upper bound, giving 5 to 99. 47 of
            // those 95 values are even, so slightly under half of launches take this branch while
            // Rate is unset.
            if (UnityEngine.Random.Range(5, 100) % 2 == 0)
            {
                // The first even roll marks NotFirst and stays on the main menu. Later even rolls
                // open the store menu as well.
                if (PlayerPrefs.GetString("NotFirst") == string.Empty)
                {
                    MainMenu.SetActive(true);
                    GameObject.FindGameObjectWithTag("Coin").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins", 0).ToString();
                    PlayerPrefs.SetString("NotFirst", "23");
                }
                else
                {
                    StoreMenu.SetActive(true);
                }
            }
            else
            {
                MainMenu.SetActive(true);
                GameObject.FindGameObjectWithTag("Coin").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins", 0).ToString();
            }
        }
        else
        {
            MainMenu.SetActive(true);
            GameObject.FindGameObjectWithTag("Coin").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins", 0).ToString();
        }
	}
    /// <summary>
    /// While activation is held back, Unity reports progress only up to 0.9, so the bar is divided
    /// by 0.9 to fill completely. The text uses the raw value: at progress 0.45 the bar is half
    /// full but reads 45%. From 0.9 the text shows 100% and activation is released, after which
    /// isDone turns true and the loop ends.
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
				load.allowSceneActivation = true;
			}

			yield return null;
		}
		yield return load;
	}
}
