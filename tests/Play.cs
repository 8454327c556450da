using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's scenes and commands; the preferences never reach the
/// player's file.
/// </summary>
static class Play
{
    static Play()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "Tests.PlayerPrefs.txt");
    }

    /// <summary>Starts the game with what is saved now; returns what it printed.</summary>
    internal static string Start()
    {
        return Output(Host.Start);
    }

    internal static string Run(params string[] lines)
    {
        return Output(() => Array.ForEach(lines, Host.Run));
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>A launch with only these preferences saved.</summary>
    internal static string Launch(params (string key, object value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
        {
            if (value is int number) PlayerPrefs.SetInt(key, number); else PlayerPrefs.SetString(key, (string)value);
        }
        return Start();
    }

    /// <summary>Launches and waits past the login scene into the menu.</summary>
    internal static void Menu(params (string key, object value)[] prefs)
    {
        Launch(prefs);
        Run("wait 1.2");
    }

    /// <summary>Goes from the menu (after its own commands) through car, level and steering into
    /// the race, which has just begun.</summary>
    internal static void Race(int level = 1, int car = 0, string control = "Button", params string[] menu)
    {
        Menu(("SelectedVehicle", car), ("Vehicle" + car, "Unlocked"), ("Level" + level, "unlocked"));
        Run(menu);
        Run("click Play", "click SelectButton", "click " + level, "click " + control, "wait 1");
    }

    /// <summary>The object of that name, active or not.</summary>
    internal static GameObject Object(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    internal static bool Shown(string name)
    {
        return Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
    }

    internal static string Text(string name)
    {
        return Object(name).GetComponentInChildren<Text>().text;
    }
}
