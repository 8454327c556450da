// The game's scenes, built in code from the real scripts as Unity's scene files would build them.
// An object that fills a script's field carries the field's name; one that holds a script and fills
// no field carries the script's name; buttons carry the name of the method they call.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scenes
{
    internal static void Login()
    {
        Make("DengLu", null, true, typeof(DengLu));
    }

    internal static void MainMenu()
    {
        UI_Manager ui = Make("UI_Manager", null, true, typeof(AudioSource), typeof(UI_Manager)).GetComponent<UI_Manager>();
        Fill(ui, "StartLoading", null, false);
        GameObject menu = Fill(ui, "MainMenu", null);
        GameObject carSelection = Fill(ui, "CarSelection", null, false);
        GameObject exitMenu = Fill(ui, "ExitMenu", null, false);
        Label("Coin", menu).gameObject.tag = "Coin";
        Button("Play", menu, () => carSelection.SetActive(true));
        GameObject sound = Wire(Fill(ui, "Sound", menu), ui.AudioControl);
        sound.AddComponent<Image>();
        Label("Text", sound);
        Button("WatchAd_GetCoins", menu, ui.WatchAd_GetCoins);
        Button("YinSi", menu, ui.YinSi);
        Button("KeFu", menu, ui.KeFu);
        Button("Quit", menu, () => exitMenu.SetActive(true));
        Button("Exit", exitMenu, ui.Exit);
        Label("Typer", menu, "Reach the goal before the clock runs out").gameObject.AddComponent<Typer>();

        Button("Next", carSelection, ui.Next);
        Button("Previous", carSelection, ui.Previous);
        Label("Text", Wire(Fill(ui, "SelectButton", carSelection), ui.SaveSelectedVehicleAndAds));
        Fill(ui, "LockIcon", carSelection, false);
        Fill(ui, "InfoText", carSelection);
        GameObject purchase = Fill(ui, "CarParchasePanel", null, false);
        foreach (string field in new[] { "StoreHeading", "Coins", "Price", "DiscriptionText" })
        {
            Fill(ui, field, purchase);
        }
        Button("FinalDiscriptionCoin", purchase, ui.FinalDiscriptionCoin);
        Button("UnlockViaCoin", purchase, ui.UnlockViaCoin);
        Button("FinalDiscriptionIAP", purchase, ui.FinalDiscriptionIAP);

        GameObject levels = Fill(ui, "LevelSelection", null, false);
        GameObject[] buttons = Enumerable.Range(1, 9).Select(i => Button(i.ToString(), levels, ui.SaveSelectedLevel)).ToArray();
        Set(ui, "Levels", buttons.Skip(1).ToArray());
        Set(ui, "LockedLevels", Many("LockedLevels", 8, levels, true));
        GameObject controls = Fill(ui, "ControlSelection", null, false);
        foreach (string control in new[] { "Button", "Tilt", "Steering" })
        {
            Button(control, controls, ui.StoreControl);
        }
        Fill(ui, "StoreMenu", null, false);
        GameObject loading = Fill(ui, "EndLoading", null, false);
        Fill(ui, "LoadingBar", loading);
        Fill(ui, "LoadingBarTex", loading);
        Fill(ui, "Scroller", null, false);
        Set(ui, "On", new Sprite { name = "On" });
        Set(ui, "Off", new Sprite { name = "Off" });
        Set(ui, "AdsResult", Many("AdsResult", 3, null, false, typeof(Animator)));
        GameObject[] cars = Many("Cars", 5, null, true, typeof(Collider), typeof(GarageCars));
        Array.ForEach(cars, car => Make("Child", car));
        Set(ui, "Cars", cars);
        Make("Floor", null, true, typeof(Collider));

        DengLu login = Make("DengLu", null, true, typeof(DengLu)).GetComponent<DengLu>();
        login.sceneindex = 1;
        login.DengLuPanel = Make("DengLuPanel");
        Button("QQdengLu", login.DengLuPanel, login.QQdengLu);
        Button("WeiXindengLu", login.DengLuPanel, login.WeiXindengLu);
        Make("AdController", null, true, typeof(AdController));
    }

    internal static void Race()
    {
        Initializer level = Make("Initializer", null, true, typeof(Initializer)).GetComponent<Initializer>();
        GamePlay play = Make("GamePlay", null, true, typeof(AudioSource), typeof(GamePlay)).GetComponent<GamePlay>();
        play.Levels = play.LockedLevels = new GameObject[0];
        LevelInfoOnStart info = Make("LevelInfoOnStart", null, true, typeof(LevelInfoOnStart)).GetComponent<LevelInfoOnStart>();
        Fill(info, "Info", info.gameObject);
        foreach (string step in new[] { "_3", "_2", "_1", "_Go" })
        {
            Fill(info, step, info.gameObject, step == "_3", typeof(Animator), typeof(AudioSource));
        }
        Make("AdController", null, true, typeof(AdController));

        level.Car = level.car = Make("Car", null, true, typeof(Rigidbody), typeof(Renderer));
        level.car.tag = "Car";
        level.Carrender = level.car.GetComponent<Renderer>();
        level.cars = Many("cars", 5, Make("Cars", level.car), false, typeof(Collider));
        level.Audio = Make("All Audio Sources", level.car);
        Many("AudioSource", 2, level.Audio, true, typeof(AudioSource));
        level.Destination = Make("Destination");
        level.traffic = Make("traffic");
        level.traffic1 = Make("traffic1");
        level.Barriers = Make("Barriers", null, false);
        level.barrier2 = Make("barrier2", null, false);
        level.TimeDisplay = Label("TimeDisplay", null);
        level.Distance = Label("Distance", null);
        level.MainCamera = Make("MainCamera", null, true, typeof(RCC_Camera));
        level.secondryCamera = Make("secondryCamera", null, false, typeof(RCC_Camera));
        level.MainCamera.tag = level.secondryCamera.tag = "MainCamera";

        GameObject canvas = level.Canvas = Make("Canvas");
        GameObject controls = Fill(play, "ControlCanvas", canvas, true, typeof(CanvasGroup));
        Set(info, "control", controls.GetComponent<CanvasGroup>());
        controls.GetComponent<CanvasGroup>().alpha = 0;
        GameObject pause = level.PauseMenu = Make("PauseMenu", canvas, false, typeof(OnPause));
        GameObject loading = Fill(play, "Loading", canvas, false);
        Fill(play, "LoadingBar", loading);
        Fill(play, "LoadingBarTex", loading);
        Button("Pause", controls, play.Pause, () => pause.SetActive(true));
        Button("Resume", pause, play.Resume, () => pause.SetActive(false));
        Button("Restart", pause, play.Restart);
        Button("MainMenu", pause, play.MainMenu);
        AudioController sound = Make("AudioController", pause, true, typeof(Image), typeof(Toggle), typeof(AudioController)).GetComponent<AudioController>();
        sound.On = new Sprite { name = "On" };
        sound.Off = new Sprite { name = "Off" };
        sound.audio = play.GetComponent<AudioSource>();
        sound.GetComponent<Toggle>().onValueChanged.AddListener(on => sound.AudioControl());
        level.LevelComplete = Make("LevelComplete", canvas, false);
        Button("Next", level.LevelComplete, play.Next, () => loading.SetActive(true));
        level.LevelFailed = Make("LevelFailed", canvas, false);
        Button("Restart", level.LevelFailed, play.Restart);
        Button("MainMenu", level.LevelFailed, play.MainMenu);

        Barrel barrel = Obstacle<Barrel>(50, 0, false, typeof(Rigidbody));
        barrel.Distance = 10;
        barrel.GetComponent<Rigidbody>().isKinematic = true;
        Make("Effect", barrel.gameObject, false);
        DistanceAction hanging = Obstacle<DistanceAction>(0, 50, false, typeof(Rigidbody));
        hanging.ActiveDistance = 10;
        hanging.GetComponent<Rigidbody>().useGravity = false;
        GateDistance gate = Obstacle<GateDistance>(-50, 0, null, typeof(Animator));
        gate.ActiveDistance = 10;
        gate.GetComponent<Animator>().enabled = false;
        FanForce fan = Obstacle<FanForce>(0, -50, true, typeof(Animator), typeof(HurdlefanRotationRandomizer));
        fan.Radius = 10;
        fan.GetComponent<Animator>().enabled = false;
        Obstacle<JumpForce>(30, 30, true);
        Obstacle<ParachuteStart>(-30, 30, true, typeof(SWS.splineMove)).GetComponent<SWS.splineMove>().enabled = false;
        SWS.EventCollisionTrigger walker = Obstacle<SWS.EventCollisionTrigger>(30, -30, true, typeof(Rigidbody), typeof(SWS.navMove), typeof(UnityEngine.AI.NavMeshAgent));
        walker.myEvent = new UnityEvent();
        walker.myEvent.AddListener(() => walker.ApplyForce(500));
        Obstacle<AeroplaneAudio>(250, 0, null, typeof(AudioSource));
        Obstacle<CloudsMovement>(0, 100, null, typeof(Renderer)).speed = 0.01f;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        Array.ForEach(components, component => o.AddComponent(component));
        return o;
    }

    static GameObject[] Many(string name, int count, GameObject parent, bool active, params Type[] components)
    {
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent, active, components)).ToArray();
    }

    /// <summary>Fills a script's field, private ones too, as Unity's scene loading does.</summary>
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    /// <summary>Makes the object named after a script's field and fills the field with it, or with
    /// its component of the field's type.</summary>
    static GameObject Fill(object script, string field, GameObject parent, bool active = true, params Type[] components)
    {
        GameObject o = Make(field, parent, active, components);
        Type type = script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FieldType;
        Set(script, field, type == typeof(GameObject) ? o : (object)o.AddComponent(type));
        return o;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent, true, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Wire(GameObject o, params UnityAction[] calls)
    {
        Button button = o.AddComponent<Button>();
        Array.ForEach(calls, call => button.onClick.AddListener(call));
        return o;
    }

    static GameObject Button(string name, GameObject parent, params UnityAction[] calls)
    {
        return Wire(Make(name, parent), calls);
    }

    /// <summary>A script on its own object away from the car's start, with a collider or trigger
    /// where it is touched.</summary>
    static T Obstacle<T>(float x, float z, bool? trigger, params Type[] components) where T : Component
    {
        GameObject o = Make(typeof(T).Name, null, true, components);
        o.transform.position = new Vector3(x, 0, z);
        if (trigger != null)
        {
            o.AddComponent<Collider>().isTrigger = trigger.Value;
        }
        return o.AddComponent<T>();
    }
}
