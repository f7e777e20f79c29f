// Stand-in for the Unity engine (see Engine.cs): time, input, random numbers, saved preferences,
// the screen, resources, scene loading and sign-in, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Stepped by Host.Step: deltaTime is the frame's step times timeScale.
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        A, B, C, D, N, Q, S, V, W, X, Z, Space, Mouse0
    }

    // Keys, the mouse button and axes as the host sets them (Host.Press, Release, SetAxis).
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Clear(bool all = true)
        {
            down.Clear();
            axes.Clear();
            if (all)
            {
                held.Clear();
            }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        // The upper bound is included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (generator.Next(0x1000001) / (float)0x1000000);
        }
    }

    // Kept in a file beside the build, so values outlive the run.
    public static class PlayerPrefs
    {
        private static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            // Every set rewrites the whole file at once, while Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(path);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width;
        public static int height;
        public static bool fullScreen;
        public static int sleepTimeout;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Width, height and full screen change at once here, while Unity applies a resolution
            // switch only when the current frame finishes.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        WindowsPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        // The build this runs as; the host may set it.
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }
    }

    // Loads from the Resources folder copied beside the build; null where there is no such file.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    // No sign-in service runs here: every sign-in answers "not signed in".
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();

        public class LocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                callback(false);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Records the scene asked for; the stand-in has no scene files to load.
    public static class SceneManager
    {
        private static Scene active;

        public static void LoadScene(string sceneName)
        {
            // The active name changes at once and LoadSceneAsync returns nothing, while Unity
            // finishes a LoadScene load in the next frame and LoadSceneAsync returns an operation
            // that completes later.
            active.name = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
