// Stand-in for the device side of Unity: Input and Screen (set by the start, as a device would),
// Application (platform, system language from LANG, LoadLevel), PlayerPrefs kept in a file in the
// working folder, and the Android bridge, which has no Java here: each call is printed, runOnUiThread
// runs its runnable, and a call that returns an object returns a stand-in object of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum SystemLanguage { English, Russian }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool down, up;
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        /// <summary>
        /// Any button other than 0 always reads false, unlike Unity, which reports buttons 1 and 2
        /// as well.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>The stand-in's own: what the device reports for the next frame.</summary>
        public static void Set(Vector3 position, bool buttonDown, bool buttonUp, params Touch[] fingers)
        {
            mousePosition = position;
            down = buttonDown;
            up = buttonUp;
            touches = fingers;
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;

        public static void LoadLevel(int index) => Engine.pendingScene = index;
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Each change is written to the file at once, while Unity writes PlayerPrefs to disk
            // on Save or when the player quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
    }

    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public override string ToString() => className;

        public void Call(string methodName, params object[] args)
        {
            Print(methodName, args);
            if (methodName == "runOnUiThread") foreach (AndroidJavaRunnable run in args.OfType<AndroidJavaRunnable>()) run();
        }

        public void CallStatic(string methodName, params object[] args) => Print(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return Returned<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("Java: " + className + "." + fieldName);
            return Returned<T>(fieldName);
        }

        /// <summary>
        /// Any return type other than AndroidJavaObject gives its default, 0 for int or null for
        /// string, where Unity would return the Java value.
        /// </summary>
        static T Returned<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default;

        void Print(string methodName, object[] args) =>
            Console.WriteLine("Java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is Delegate ? "runnable" : a)) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
