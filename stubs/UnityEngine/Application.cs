// Stand-in for the Unity engine: Application, Screen and related settings.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7,
        IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Application
    {
        static string root;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string s, LogType t) { logMessageReceived?.Invoke(s, "", t); }

        internal static void SetRoot(string path)
        {
            root = Path.GetFullPath(path);
            foreach (var d in new[] { dataPath, persistentDataPath, streamingAssetsPath, temporaryCachePath }) Directory.CreateDirectory(d);
        }
        internal static void Reset()
        {
            platform = RuntimePlatform.Android;
            logMessageReceived = null;
            targetFrameRate = -1;
            OpenedUrls.Clear();
        }

        public static string dataPath { get { return Path.Combine(root, "Assets"); } }
        public static string persistentDataPath { get { return Path.Combine(root, "persistent"); } }
        public static string streamingAssetsPath { get { return Path.Combine(root, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.Combine(root, "cache"); } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This always reports a local-area connection, unlike Unity, which reports the device's
        /// current network state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>
        /// This only sets StandInEngine.QuitRequested. Unlike Unity's Quit, it does not close the
        /// application itself.
        /// </summary>
        public static void Quit() { StandInEngine.QuitRequested = true; }

        [Obsolete] public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(string levelName) { return SceneManager.LoadSceneAsync(levelName); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.LoadSceneAsync(index); }
        [Obsolete] public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        static int w, h;
        internal static void Reset()
        {
            w = 1920; h = 1080; fullScreen = true; orientation = ScreenOrientation.LandscapeLeft; sleepTimeout = SleepTimeout.SystemSetting;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
        }
        static Screen() { Reset(); }
        public static int width { get { return w; } }
        public static int height { get { return h; } }
        public static float dpi { get { return 96f; } }
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int sleepTimeout { get; set; }
        public static Resolution currentResolution { get { return new Resolution { width = w, height = h, refreshRate = 60 }; } }
        /// <summary>
        /// This lists only the fixed 1920x1080 at 60 Hz, unlike Unity, which lists every mode the
        /// display supports.
        /// </summary>
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
    }
}
