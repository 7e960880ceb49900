// Stand-in for the Unity engine, written for this project from the game scripts' calls: not Unity's code.
// Time, input, the application, logging, saved preferences, random numbers and scenes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // The frame is fixed at 1/60 s of real time; deltaTime is that times timeScale.
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }

        internal static void Step()
        {
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = time = timeSinceLevelLoad = 0;
        }
    }

    public enum KeyCode { N, R }

    // Held keys by name (left right up down n r escape); the example sets them and the pointer.
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        // Keys pressed since the last frame: GetKeyDown holds for the one frame after the press.
        static readonly HashSet<string> pressed = new HashSet<string>();
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration => Vector3.zero;

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString().ToLowerInvariant());

        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Axis("right", "left") : axisName == "Vertical" ? Axis("up", "down") : 0;

        static float Axis(string plus, string minus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);

        public static void SetKey(string name, bool down)
        {
            if (!down) held.Remove(name);
            else if (held.Add(name)) pressed.Add(name);
        }

        internal static void EndFrame() => pressed.Clear();

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        public static bool isLoadingLevel => Engine.loading;
        public static int loadedLevel => Engine.activeScene;
        public static void OpenURL(string url) => Engine.Print("url: " + url);

        public static void Quit()
        {
            if (!Engine.quit) Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
        public static void LogError(object message) => Engine.Print("error: " + message);
    }

    // Kept in a file in persistentDataPath, so a later run remembers them.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int split = line.IndexOf('=');
                if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        static void Set(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);

        public static int GetInt(string key) =>
            values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;

        public static float GetFloat(string key) =>
            values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;

        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
    }

    // Seeded with a fixed number when the engine starts, so a run repeats.
    public static class Random
    {
        static System.Random random = new System.Random(0);
        public static float value => (float)random.NextDouble();
        internal static void Reset() => random = new System.Random(0);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // Loads at the end of a later frame, so every Update runs once while isLoadingLevel is true.
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
        public static void LoadScene(int sceneBuildIndex) => Engine.Request(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.Request(Engine.IndexOf(sceneName));
    }
}
