// Stand-in for the Unity engine: Input, whose state the host sets (StandInEngine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public static class Input
    {
        internal static readonly bool[] mouseHeld = new bool[3];
        static readonly bool[] mousePrev = new bool[3];
        static readonly bool[] mouseDown = new bool[3], mouseUp = new bool[3];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPrev = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Touch[] touchList = new Touch[0];
        static GameObject mouseDownObj, hoverObj;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; } = new Vector3(0f, 0f, -1f);
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static string inputString { get; internal set; } = "";
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchList.Length) throw new ArgumentException("Index out of bounds.");
            return touchList[index];
        }

        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
        public static bool GetKey(KeyCode key) { return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2 ? mouseHeld[key - KeyCode.Mouse0] : keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2 ? mouseDown[key - KeyCode.Mouse0] : keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2 ? mouseUp[key - KeyCode.Mouse0] : keysUp.Contains(key); }
        /// <summary>
        /// An unknown key name maps to KeyCode.None here, so the call returns false, while Unity
        /// throws an ArgumentException for a key name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
        /// <summary>
        /// An axis the host has not set returns 0 here, whereas Unity throws an ArgumentException
        /// for an axis that is not set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0f; }

        static KeyCode KeyFromName(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "return": case "enter": return KeyCode.Return;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "backspace": return KeyCode.Backspace;
                case "tab": return KeyCode.Tab;
            }
            if (name.Length == 1 && char.IsLetter(name[0])) return (KeyCode)char.ToLowerInvariant(name[0]);
            if (name.Length == 1 && char.IsDigit(name[0])) return (KeyCode)name[0];
            return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { mouseDown[i] = mouseHeld[i] && !mousePrev[i]; mouseUp[i] = !mouseHeld[i] && mousePrev[i]; }
            keysDown.Clear(); keysUp.Clear();
            foreach (var k in keysHeld) if (!keysPrev.Contains(k)) keysDown.Add(k);
            foreach (var k in keysPrev) if (!keysHeld.Contains(k)) keysUp.Add(k);
        }
        internal static void EndFrame()
        {
            Array.Copy(mouseHeld, mousePrev, 3);
            keysPrev.Clear(); keysPrev.UnionWith(keysHeld);
        }

        internal static void Reset()
        {
            for (int i = 0; i < 3; i++) mouseHeld[i] = mousePrev[i] = mouseDown[i] = mouseUp[i] = false;
            keysHeld.Clear(); keysPrev.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear();
            touchList = new Touch[0];
            mousePosition = Vector3.zero; acceleration = new Vector3(0f, 0f, -1f); inputString = "";
            gyro.attitude = Quaternion.identity; gyro.enabled = false;
            mouseDownObj = hoverObj = null;
        }

        // OnMouseDown/Up/Drag/Enter/Exit/Over on the collider under the mouse
        internal static void MouseEvents()
        {
            GameObject hit = null;
            var cam = Camera.main;
            RaycastHit h;
            // Only Camera.main and 3D physics are tested in this stub, while Unity's mouse events
            // also look through other cameras and hit 2D colliders.
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out h, Mathf.Infinity, ~(1 << 2))) hit = h.collider.gameObject;
            if (hit != hoverObj)
            {
                if (hoverObj != null) hoverObj.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
                hoverObj = hit;
                if (hit != null) hit.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
            }
            if (hit != null) hit.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
            if (mouseDown[0] && hit != null) { mouseDownObj = hit; hit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver); }
            else if (mouseHeld[0] && mouseDownObj != null) mouseDownObj.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
            if (mouseUp[0] && mouseDownObj != null)
            {
                var d = mouseDownObj;
                mouseDownObj = null;
                d.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                if (hit == d) d.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312,
        AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
    }
}
