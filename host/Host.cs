// The start: plays Unity's part for the game's scripts. It registers the scenes, loads scene 0,
// then runs the player's commands, one a line, from standard input until "quit" or the end.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Host.Start();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            Host.Run(line);
        }
        if (!Engine.quit)
        {
            Application.Quit();
        }
    }
}

static class Host
{
    internal static void Start()
    {
        Engine.Reset();
        Engine.AddScene(0, "Login", Scenes.Login);
        Engine.AddScene(1, "MainMenu", Scenes.MainMenu);
        Engine.AddScene(2, "Race", Scenes.Race);
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    internal static void Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word.FirstOrDefault())
            {
                case null: break;
                case "click": Click(Find(word[1])); break;
                case "send":
                    if (!Engine.Message(Find(word[1]), word[2])) Console.WriteLine("SendMessage " + word[2] + " has no receiver!");
                    break;
                case "wait": Engine.Run(double.Parse(word[1], CultureInfo.InvariantCulture)); break;
                case "move": Find(word[1]).transform.position = Vector(word); break;
                case "speed": Get<Rigidbody>(Find(word[1])).velocity = Vector(word); break;
                case "hit": Hit(Find(word[1]), Find(word[2])); break;
                case "show": Show(word.Length > 1 ? Find(word[1]) : null); break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.all.OrderBy(pref => pref.Key)) Console.WriteLine(pref.Key + " = " + pref.Value);
                    break;
                case "quit": Application.Quit(); break;
                default: throw new ArgumentException("unknown command " + word[0]);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? throw new ArgumentException("no active object " + name);
    }

    static T Get<T>(GameObject o)
    {
        T found = o.GetComponent<T>();
        return found != null ? found : throw new ArgumentException("no " + typeof(T).Name + " on " + o.name);
    }

    static Vector3 Vector(string[] word)
    {
        float[] n = word.Skip(2).Take(3).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(n[0], n[1], n[2]);
    }

    /// <summary>The object becomes the selected one, then its Button runs or its Toggle flips.</summary>
    static void Click(GameObject o)
    {
        EventSystem.current.currentSelectedGameObject = o;
        if (o.GetComponent<Toggle>() is Toggle toggle)
        {
            toggle.isOn = !toggle.isOn;
        }
        else
        {
            Get<Button>(o).onClick.Invoke();
        }
    }

    /// <summary>A contact: trigger messages where one collider is a trigger, else collision ones.</summary>
    static void Hit(GameObject a, GameObject b)
    {
        Collider first = Get<Collider>(a), second = Get<Collider>(b);
        if (first.isTrigger || second.isTrigger)
        {
            foreach (string message in new[] { "OnTriggerEnter", "OnTriggerStay" })
            {
                Engine.Message(a, message, second);
                Engine.Message(b, message, first);
            }
        }
        else
        {
            Engine.Message(a, "OnCollisionEnter", new Collision { transform = second.transform });
            Engine.Message(b, "OnCollisionEnter", new Collision { transform = first.transform });
        }
    }

    static void Show(GameObject root)
    {
        Console.WriteLine("scene " + Engine.sceneName + ", timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause
            + ", accelerometer steering " + RCC_Settings.Instance.useAccelerometerForSteering + ", steering wheel " + RCC_Settings.Instance.useSteeringWheelForSteering);
        foreach (GameObject o in root != null ? new[] { root } : Engine.objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToArray())
        {
            Print(o, "");
        }
    }

    static void Print(GameObject o, string indent)
    {
        Console.WriteLine(indent + o.name + (o.tag == "Untagged" ? "" : " #" + o.tag) + string.Concat(o.components.Select(Describe).Where(d => d != null).Select(d => ", " + d)));
        foreach (Transform child in o.transform.children.Where(child => child.gameObject.activeInHierarchy))
        {
            Print(child.gameObject, indent + "  ");
        }
    }

    static string Describe(Component c)
    {
        switch (c)
        {
            case Transform t: return t.position.magnitude > 0 ? "at " + t.position : null;
            case Text t: return "\"" + t.text + "\"";
            case Image i: return "sprite " + (i.sprite?.name ?? "none") + " fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
            case Toggle t: return t.isOn ? "toggle on" : "toggle off";
            case AudioSource a: return (a.enabled ? "audio" : "audio disabled") + (a.mute ? " muted" : "");
            case Animator a: return a.enabled ? "animator " + (a.runtimeAnimatorController?.name + " at ").TrimStart() + a.GetCurrentAnimatorStateInfo(0).normalizedTime.ToString("0.#", CultureInfo.InvariantCulture) + " s" : "animator disabled";
            case Rigidbody r: return "velocity " + r.velocity + (r.isKinematic ? " kinematic" : "") + (r.useGravity ? "" : " no gravity");
            case CanvasGroup g: return "alpha " + g.alpha;
            case Renderer r: return "texture offset " + r.material.mainTextureOffset;
            case SWS.navMove n: return n.walking ? "walking" : "stopped";
            case Behaviour b: return b.enabled ? null : b.GetType().Name + " disabled";
            default: return null;
        }
    }
}
