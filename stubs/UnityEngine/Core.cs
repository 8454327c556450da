// Stand-in for Unity's engine, which is not here: values, time, saved preferences, the
// application, resources, the log and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    /// <summary>Frames of a fixed 1/30 s; time advances by frame times timeScale.</summary>
    public static class Time
    {
        public static float timeScale = 1;

        public static float time => (float)Engine.time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Typed as in Unity: a key saved as one type reads as the default under the other.
    /// Kept in a plain text file in the working directory, read on first use.</summary>
    public static class PlayerPrefs
    {
        internal static string path = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        internal static Dictionary<string, object> all
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    foreach (string[] line in File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t', 3)) : new string[0][])
                    {
                        prefs[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => all.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

        public static string GetString(string key) => all.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetInt(string key, int value) => all[key] = value;

        public static void SetString(string key, string value) => all[key] = value;

        public static void DeleteAll() => prefs = new Dictionary<string, object>();

        public static void Save()
        {
            File.WriteAllLines(path, all.Select(pref => pref.Key + "\t" + (pref.Value is int ? "int" : "string") + "\t" + pref.Value));
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>OnApplicationQuit to every behaviour, the preferences saved, and the host ends.</summary>
        public static void Quit()
        {
            foreach (GameObject o in Engine.objects.ToList())
            {
                Engine.Message(o, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    /// <summary>Loads the assets shipped under src/Resources/ beside the build output.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".controller");
            return File.Exists(file) ? new RuntimeAnimatorController { name = Path.GetFileName(path) } : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    /// <summary>Stand-in for the Android activity, which is not here: a call prints one line
    /// naming it and does nothing else; the Android side answers through the host's send.</summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly string name;

        internal AndroidJavaObject(string name)
        {
            this.name = name;
        }

        public void Call(string methodName)
        {
            Console.WriteLine("Android: " + name + "." + methodName + "()");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);
    }
}
