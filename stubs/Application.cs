// Stand-in for Unity's player loop and static services (Application, Time, Screen, Input, PlayerPrefs,
// Debug, Resources): what the game's scripts call, and the hooks through which the console host drives it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static string[] levels;
        public static Action<int> buildScene;
        public static int loadedLevel;
        public static string loadedLevelName;
        static bool inFrame;
        static int? requested;

        // Within a frame the level loads at the frame's end; the host's own request loads at once.
        public static void LoadLevel(int index)
        {
            if (inFrame) { requested = index; return; }
            foreach (var g in GameObject.scene.Where(g => !g.kept).ToList()) Object.Destroy(g);
            loadedLevel = index;
            loadedLevelName = levels[index];
            buildScene(index);
        }

        // One frame: Start, Update, the Invokes that are due, OnGUI, then a requested level.
        public static void Step(float seconds)
        {
            inFrame = true;
            Time.frame = seconds;
            Time.time += Time.smoothDeltaTime;
            Each("Start");
            Each("Update");
            foreach (var i in MonoBehaviour.invokes.Where(i => i.due <= Time.time).ToList())
            {
                MonoBehaviour.invokes.Remove(i);
                if (i.behaviour != null) i.behaviour.Call(i.method);
            }
            GUI.drawn.Clear();
            Each("OnGUI");
            Input.down = null;
            GUI.click = null;
            inFrame = false;
            if (requested is int level)
            {
                requested = null;
                LoadLevel(level);
            }
        }

        static void Each(string method)
        {
            foreach (var g in GameObject.scene.ToList())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (g.activeSelf && b != null && b.enabled && (method != "Start" || !b.started))
                    {
                        b.started |= method == "Start";
                        b.Call(method);
                    }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float time;
        internal static float frame;
        // Follows timeScale at once, so a panel that the game pauses for is drawn at rest in that frame.
        public static float smoothDeltaTime => frame * timeScale;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    // Typed keys, kept in memory and written by Save to a plain file that is read at first use.
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, object> prefs;

        public static string path
        {
            set { file = value; prefs = null; }
        }

        static Dictionary<string, object> Prefs => prefs ??= Read();
        static T Get<T>(string key, T fallback) => Prefs.TryGetValue(key, out var v) && v is T t ? t : fallback;
        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value;

        public static void Save() => File.WriteAllLines(file, Prefs.Select(p =>
            p.Value.GetType().Name + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        static Dictionary<string, object> Read()
        {
            var read = new Dictionary<string, object>();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    var p = line.Split('\t', 3);
                    read[p[1]] = p[0] == "Int32" ? int.Parse(p[2]) : p[0] == "Single" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
                }
            return read;
        }
    }

    public static class Debug
    {
        public static List<string> log = new List<string>();

        public static void Log(object message)
        {
            log.Add("" + message);
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        // A Texture when Resources/NAME.* lies beside the program, else null.
        public static Object Load(string path, Type type)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            return Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Length > 0 ? new Texture { name = path } : null;
        }
    }
}
