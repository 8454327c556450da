/*
 * Plays the login scene and the main menu through Play: each test launches on chosen saved
 * preferences, sends host commands such as click, wait, send, move and hit, then checks which
 * named objects show, their texts, the saved preferences, the scene and the printed Android calls.
 * The game's state is static in Engine and PlayerPrefs, so every test rebuilds it by launching.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The login scene and the main menu, and the ambience of the menu.</summary>
public class MenuTests
{
    /// <summary>
    /// Reads the Text on SelectButton's child named Text; the tests expect Select for a selectable
    /// car and Buy for a locked one.
    /// </summary>
    static string SelectLabel => Play.Object("SelectButton").transform.Find("Text").GetComponent<Text>().text;

    [Fact]
    public void LoginAsksTheAndroidSideThenOpensTheMenuAfterOneSecond()
    {
        // The launch output and the half-second wait's output are joined, so the Android call
        // counts whichever of them printed it.
        Assert.Contains("Android: currentActivity.Login()", Play.Launch() + Play.Run("wait 0.5"));
        Assert.Equal("Login", Engine.sceneName);
        // 0.5 plus 0.6 makes 1.1 seconds, just past the one-second delay before the menu.
        Play.Run("wait 0.6");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void LoginPanelFollowsTheAndroidSideAndCallsIt()
    {
        Play.Menu();
        Assert.False(Play.Shown("DengLuPanel"));
        Play.Run("send DengLu LoginSetTrue", "wait 0.1");
        Assert.True(Play.Shown("DengLuPanel"));
        string calls = Play.Run("click QQdengLu", "click WeiXindengLu");
        Assert.Contains("Android: currentActivity.QQdenglu()", calls);
        Assert.Contains("Android: currentActivity.WeiXindenglu()", calls);
        Play.Run("send DengLu QQCallBack", "wait 0.1");
        Assert.False(Play.Shown("DengLuPanel"));
    }

    [Fact]
    public void FirstLaunchGivesCoinsAndSoundAndRestoresTheCarAndTheOpenLevels()
    {
        // Launch clears all other preferences, so this counts as a first launch: the game sets 100
        // coins and sound on while keeping the saved car and level.
        Play.Menu(("SelectedVehicle", 2), ("Vehicle2", "Unlocked"), ("Level3", "unlocked"));
        Assert.Equal("100", Play.Text("Coin"));
        Assert.Equal("Sound On", Play.Text("Sound"));
        Assert.False(Play.Shown("StoreMenu"));
        Assert.Equal(new[] { "Cars2" }, Engine.objects.Where(o => o.name.StartsWith("Cars") && o.activeSelf).Select(o => o.name));
        Assert.True(Play.Object("3").activeSelf);
        Assert.False(Play.Object("2").activeSelf);
        Assert.True(Play.Object("LockedLevels0").activeSelf);
        Assert.False(Play.Object("LockedLevels1").activeSelf);
    }

    [Fact]
    public void FirstLaunchGiftIsGivenOnce()
    {
        Play.Menu();
        PlayerPrefs.SetInt("Coins", 30);
        // Start relaunches on the saved preferences without the clearing Launch does, so the 30
        // coins stay and the first-launch gift is not added again.
        Play.Start();
        Play.Run("wait 1.2");
        Assert.Equal("30", Play.Text("Coin"));
    }

    [Fact]
    public void SoundButtonTurnsTheSoundOffAndOn()
    {
        Play.Menu();
        Play.Run("click Sound");
        Assert.Equal("Sound Off", Play.Text("Sound"));
        Assert.Equal("Off", Play.Object("Sound").GetComponent<Image>().sprite.name);
        Assert.True(AudioListener.pause);
        Assert.True(Play.Object("UI_Manager").GetComponent<AudioSource>().mute);
        Assert.Equal("Off", PlayerPrefs.GetString("Audio"));
        Play.Run("click Sound");
        Assert.Equal("Sound On", Play.Text("Sound"));
        Assert.False(AudioListener.pause);
        Assert.Equal("On", PlayerPrefs.GetString("Audio"));
    }

    [Fact]
    public void CarouselShowsEachCarWithItsLockAndHidesTheArrowsAtTheEnds()
    {
        Play.Menu();
        Play.Run("click Play", "wait 0.1");
        Assert.False(Play.Shown("Previous"));
        Assert.Equal("Select", SelectLabel);
        Play.Run("click Next", "wait 0.1");
        Assert.True(Play.Shown("Cars1"));
        Assert.False(Play.Shown("Cars0"));
        Assert.Equal("Buy", SelectLabel);
        Assert.True(Play.Shown("LockIcon"));
        Assert.Equal("通过第三关后可选择", Play.Text("InfoText"));
        Assert.True(Play.Shown("Previous"));
        // From car 1, three more clicks pass cars 2 and 3 to car 4, the last, where Next hides.
        Play.Run("click Next", "click Next", "click Next", "wait 0.1");
        Assert.True(Play.Shown("Cars4"));
        Assert.False(Play.Shown("Next"));
    }

    [Fact]
    public void GarageCarIsPutBackWhenHidden()
    {
        Play.Menu();
        // The garage car is lifted to y = 3 and reported hitting Floor, which turns its first
        // child off.
        Play.Run("click Play", "move Cars0 0 3 0", "hit Cars0 Floor");
        GameObject car = Play.Object("Cars0");
        Assert.False(car.transform.GetChild(0).gameObject.activeSelf);
        Play.Run("click Next");
        // Hiding Cars0 by moving on puts it back at the origin, so the position's length is 0.
        Assert.Equal(0, car.transform.position.magnitude);
        Assert.True(car.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void BuyingACarWithEnoughCoinsUnlocksIt()
    {
        // The 100 coins saved here equal the 100 price shown for Cars1, so paying with coins
        // leaves 100 - 100 = 0.
        Play.Menu(("FirstTime", "False"), ("Audio", "On"), ("Coins", 100));
        Play.Run("click Play", "click Next", "click SelectButton");
        Assert.Equal("Store - Cars1", Play.Text("StoreHeading"));
        Assert.Equal("100", Play.Text("Coins"));
        Assert.Equal("100", Play.Text("Price"));
        Play.Run("click FinalDiscriptionIAP");
        Assert.Equal("\n\rYou want to purchase Cars1 for  Rs 100/- ", Play.Text("DiscriptionText"));
        Play.Run("click FinalDiscriptionCoin");
        Assert.EndsWith("Your Remainig Credit Will Be 0", Play.Text("DiscriptionText"));
        Play.Run("click UnlockViaCoin", "wait 0.1");
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Vehicle1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Select", SelectLabel);
        Assert.False(Play.Shown("LockIcon"));
        Assert.False(Play.Shown("CarParchasePanel"));
        Assert.True(Play.Shown("AdsResult2"));
    }

    [Fact]
    public void BuyingWithoutEnoughCoinsLeavesTheCarLockedAndTheCoins()
    {
        Play.Menu();
        // Two Next clicks reach Cars2; the 100 first-launch coins are not enough for it, so the
        // coin path only shows the refusal.
        Play.Run("click Play", "click Next", "click Next", "click SelectButton", "click FinalDiscriptionCoin");
        Assert.Equal("Not Enough Credit", Play.Text("DiscriptionText"));
        Play.Run("click UnlockViaCoin", "wait 0.1");
        // An empty string is the default PlayerPrefs gives for a missing key, so nothing was saved
        // for Vehicle2.
        Assert.Equal("", PlayerPrefs.GetString("Vehicle2"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Buy", SelectLabel);
        Assert.True(Play.Shown("AdsResult1"));
    }

    [Fact]
    public void ChoosingCarLevelAndSteeringLoadsTheRaceBehindTheBar()
    {
        Play.Menu();
        Play.Run("click Play", "click SelectButton", "click 1");
        Assert.True(Play.Shown("ControlSelection"));
        // At 0.35 seconds the bar is partway and the menu is still the scene; another 0.5 seconds,
        // 0.85 in all, brings the race.
        Play.Run("click Tilt", "wait 0.35");
        Assert.InRange(Play.Object("LoadingBar").GetComponent<Image>().fillAmount, 0.1f, 0.9f);
        string prefs = Play.Run("prefs");
        Assert.Contains("SelectedVehicle = 0", prefs);
        Assert.Contains("Level = 1", prefs);
        Assert.Contains("ControlType = Tilt", prefs);
        Assert.Equal("MainMenu", Engine.sceneName);
        Play.Run("wait 0.5");
        Assert.Equal("Race", Engine.sceneName);
    }

    [Fact]
    public void WatchAdPrivacyServiceAndExit()
    {
        Play.Menu();
        Play.Run("click WatchAd_GetCoins");
        // The expected panel depends on the machine's network, AdsResult0 offline and AdsResult2
        // otherwise, so the test holds either way.
        bool offline = Application.internetReachability == NetworkReachability.NotReachable;
        Assert.Equal(offline, Play.Shown("AdsResult0"));
        Assert.Equal(!offline, Play.Shown("AdsResult2"));
        string calls = Play.Run("click YinSi", "click KeFu");
        Assert.Contains("Android: currentActivity.YinSi()", calls);
        Assert.Contains("Android: currentActivity.KeFu()", calls);
        Play.Run("click Quit", "click Exit");
        Assert.True(Engine.quit);
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("Last"));
    }

    [Fact]
    public void TyperRevealsItsTextOneCharacterAFrame()
    {
        Play.Menu();
        // Right after the menu opens only part of the sentence is typed; two seconds later all 40
        // characters are there.
        Assert.InRange(Play.Text("Typer").Length, 1, 9);
        Play.Run("wait 2");
        Assert.Equal("Reach the goal before the clock runs out", Play.Text("Typer"));
    }
}
