// Stand-in for Unity's runtime services that the game calls: Time, Debug, Application, Screen, Input,
// PlayerPrefs (saved to a file under persistentDataPath), scenes, yield instructions, IMGUI and the
// attributes and enums the scripts use. Written from the game's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Time moves only when the driver calls Advance, and input, prefs, opened URLs, quitting and
    /// GUI labels stay in fields the driver reads instead of reaching a device or screen.
    /// </summary>
    public static class Time
    {
        static float scale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }

        internal static void Advance(float dt)
        {
            deltaTime = dt * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = 0f;
            time = 0f;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        /// <summary>
        /// The level goes into the text as a prefix, where Unity logs the plain message with a
        /// separate log type.
        /// </summary>
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);

        static void Write(string line)
        {
            EngineDriver.Log.Add(line);
            if (EngineDriver.EchoLog) Console.WriteLine(line);
        }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath => EngineDriver.PersistentDataPath;
        public static RuntimePlatform platform => EngineDriver.Platform;
        public static NetworkReachability internetReachability => EngineDriver.Reachability;
        public static void OpenURL(string url) => EngineDriver.OpenedUrls.Add(url);
        public static void Quit() => EngineDriver.QuitRequested = true;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        /// <summary>
        /// A fixed value; Unity reports the device's density.
        /// </summary>
        public static float dpi => 320f;
        /// <summary>
        /// The fullscreen argument is ignored.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
        internal static void Reset() { width = 1920; height = 1080; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Space = 32, A = 97, B = 98 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>Input as the driver feeds it: touches and keys for the next frame.</summary>
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLowerInvariant());
        /// <summary>
        /// An unknown key name just gives false here; Unity throws an ArgumentException for it.
        /// </summary>
        public static bool GetKeyDown(string name) => down.Contains(name.ToLowerInvariant());
        public static bool GetKeyUp(string name) => up.Contains(name.ToLowerInvariant());

        /// <summary>Stand-in only: the touches that the next frame sees.</summary>
        public static void SetTouches(params Touch[] next) { touches.Clear(); touches.AddRange(next); }
        /// <summary>Stand-in only: a key pressed (and released, if asked) during the next frame.</summary>
        public static void PressKey(string name, bool release = false)
        {
            down.Add(name.ToLowerInvariant());
            if (release) up.Add(name.ToLowerInvariant());
        }
        public static void ReleaseKey(string name) => up.Add(name.ToLowerInvariant());

        /// <summary>
        /// Touches are dropped after every frame, so a held finger must be fed again each frame;
        /// Unity keeps reporting it until it lifts.
        /// </summary>
        internal static void EndFrame() { down.Clear(); up.Clear(); touches.Clear(); }
        internal static void Reset() => EndFrame();
    }

    /// <summary>Saved to persistentDataPath/PlayerPrefs.json at every change, read again on each start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string file;

        internal static void Reload()
        {
            file = Path.Combine(EngineDriver.PersistentDataPath, "PlayerPrefs.json");
            values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                : new Dictionary<string, JsonElement>();
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (file == null) Reload();
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        /// <summary>
        /// Does nothing, since every Set and DeleteKey already writes the file; Unity writes its
        /// prefs to disk on Save.
        /// </summary>
        public static void Save() { }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);

        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, value);

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyle { }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void Label(Rect position, string text) => EngineDriver.GuiLabels.Add(text);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type m_Type;
        /// <summary>
        /// Takes one type; Unity also has constructors for two and three required types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = EngineDriver.ActiveScene };
        public static void LoadScene(string sceneName) => EngineDriver.RequestSceneLoad(sceneName, null);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            EngineDriver.RequestSceneLoad(sceneName, op);
            return op;
        }
    }
}

namespace UnityEngine.Events { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Networking { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Assertions { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Analytics { internal static class NamespacePlaceholder { } }
