// Stand-in for the Unity engine (UnityEngine): Time, Input, KeyCode, Debug, Application and RuntimePlatform.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Time
    {
        internal static float delta;
        internal static double now;
        internal static bool inFixedStep;

        // Inside FixedUpdate it is the fixed step, as Unity.
        public static float deltaTime => inFixedStep ? fixedDeltaTime : delta;

        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time => (float)now;
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }

        static float scale = 1f;

        public static float timeScale { get => scale; set => scale = value < 0f ? 0f : value; }

        internal static void Reset()
        {
            delta = unscaledDeltaTime = unscaledTime = realtimeSinceStartup = 0f;
            now = frameCount = 0;
            fixedDeltaTime = 0.02f;
            scale = 1f;
            inFixedStep = false;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        T = 116
    }

    // Fed by Host.SetAxis and Host.PressKey; key names are lower case ("t", "escape").
    public class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> next = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetKey(string name) => down.Contains(name.ToLowerInvariant());
        /// <summary>
        /// Answers as GetKey with no first-press check, whereas Unity's GetKeyDown is true only in
        /// the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKey(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key.ToString());

        internal static void BeginFrame()
        {
            down = next;
            next = new HashSet<string>();
        }

        internal static void EndFrame() => down = new HashSet<string>();

        internal static void Reset()
        {
            axes.Clear();
            next.Clear();
            down.Clear();
        }
    }

    public class Debug
    {
        public static void Log(object message) => Host.Output(message == null ? "Null" : message.ToString());
        public static void LogWarning(object message) => Host.Output("Warning: " + message);
        public static void LogError(object message) => Host.Output("Error: " + message);
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public class Application
    {
        /// <summary>
        /// Fixed to LinuxPlayer whatever the machine, unlike Unity, which reports the real
        /// platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Both paths give the working directory, not Unity's per-application folders.
        /// </summary>
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        public static string dataPath => Directory.GetCurrentDirectory();

        public static void OpenURL(string url)
        {
            Host.LastUrl = url;
            Host.Output("OpenURL " + url);
        }

        public static void Quit() => Host.QuitRequested = true;
    }
}
