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
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Application
    {
        static string root;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        [Obsolete] public static void RegisterLogCallback(LogCallback handler) { logMessageReceived += handler; }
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
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isFocused { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get { return "1.0"; } }
        public static string unityVersion { get { return "2017.4.0f1"; } }
        public static string productName { get { return "StandIn"; } }
        public static string companyName { get { return "StandIn"; } }
        public static string identifier { get { return "com.standin.app"; } }
        [Obsolete] public static string bundleIdentifier { get { return identifier; } }
        public static string absoluteURL { get { return "file://" + dataPath; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static readonly List<string> OpenedUrls = new List<string>();

        public static void Quit() { StandInEngine.QuitRequested = true; }
        public static void OpenURL(string url) { OpenedUrls.Add(url); }

        [Obsolete] public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        [Obsolete] public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(string levelName) { return SceneManager.LoadSceneAsync(levelName); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.LoadSceneAsync(index); }
        [Obsolete] public static void LoadLevelAdditive(string name) { SceneManager.LoadScene(name, LoadSceneMode.Additive); }
        [Obsolete] public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return SceneManager.LoadSceneAsync(levelName, LoadSceneMode.Additive); }
        [Obsolete] public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
        [Obsolete] public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
        [Obsolete] public static int levelCount { get { return SceneManager.sceneCountInBuildSettings; } }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return SceneManager.Has(levelName); }
        public static bool CanStreamedLevelBeLoaded(int levelIndex) { return levelIndex >= 0 && levelIndex < SceneManager.sceneCountInBuildSettings; }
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
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
        public static Rect safeArea { get { return new Rect(0, 0, w, h); } }
        public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; fullScreen = fullscreen; }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
    }
}
