// Stand-in for UnityEngine.Application, Debug, PlayerPrefs and SceneManager. persistentDataPath is
// settable so that the start and the tests point it at a folder; PlayerPrefs are kept in a file there;
// scene loads are recorded (scenes are not written).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Android is the platform this stand-in reports (the game's plug-ins are Android's); the game names the other two.
    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "DaysBygone");
        public static string persistentDataPath
        {
            get => dataPath;
            set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.loaded = null; }
        }
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;
        // Stand-in: the last URL opened and whether Quit was asked for.
        public static string openedURL;
        public static bool quitRequested;
        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        // Stand-in: every message logged this run.
        public static readonly List<string> messages = new List<string>();
        public static void Log(object message)
        {
            messages.Add(message?.ToString());
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> loaded;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (loaded != null) return loaded;
                loaded = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) loaded[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                return loaded;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : 0;
        public static float GetFloat(string key) =>
            Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public class AsyncOperation
    {
        public bool isDone => true;
        public float progress => 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Stand-in: the scenes asked for, in order.
        public static readonly System.Collections.Generic.List<string> loaded = new System.Collections.Generic.List<string>();
        public static void LoadScene(string sceneName) => loaded.Add(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) { loaded.Add(sceneName); return new AsyncOperation(); }
    }
}
