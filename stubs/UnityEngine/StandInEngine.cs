// Stand-in for the Unity engine: the host's part (frames, input, scenes, resources, data root).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class StandInEngine
    {
        static int resets;
        static PointerEventData pressed;

        public static readonly List<string> Logs = new List<string>();
        public static bool QuitRequested { get; internal set; }

        public static void Reset()
        {
            Engine.Clear();
            EventSystem.ResetAll();
            Time.Reset();
            // Every reset seeds Random with 0, so runs repeat; a Unity player starts from a seed
            // that differs between launches.
            Random.InitState(0);
            Input.Reset();
            Event.Reset();
            Physics.Reset();
            AssetBundle.Reset();
            StandInMedia.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Clear();
            PlayerPrefs.DeleteAll();
            Screen.Reset();
            Application.Reset();
            Logs.Clear();
            QuitRequested = false;
            pressed = null;
            SetDataRoot(Path.Combine(Path.GetTempPath(), "standin-" + Environment.ProcessId + "-" + (++resets)));
        }

        public static void Step(float dt = 0.02f) { Engine.Step(dt); }
        public static void Run(float seconds, float dt = 0.02f)
        {
            int n = (int)Math.Round(seconds / dt);
            for (int i = 0; i < n; i++) Engine.Step(dt);
        }

        // input
        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; EventSystem.pointerOver = null; }
        public static void SetMouseButton(int button, bool held) { Input.mouseHeld[button] = held; }
        public static void SetKey(KeyCode key, bool held) { if (held) Input.keysHeld.Add(key); else Input.keysHeld.Remove(key); }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void SetTouches(params Touch[] touches) { Input.touchList = touches ?? new Touch[0]; }
        public static void SetGyroAttitude(Quaternion attitude) { Input.gyro.attitude = attitude; }

        // pointer events through the event system, as the input module sends them
        static PointerEventData NewPointer(GameObject go)
        {
            var rr = new RaycastResult { gameObject = go, screenPosition = Input.mousePosition };
            return new PointerEventData(EventSystem.current)
            {
                position = Input.mousePosition, pressPosition = Input.mousePosition, button = PointerEventData.InputButton.Left,
                clickCount = 1, clickTime = Time.unscaledTime, eligibleForClick = true, pointerEnter = go,
                pointerCurrentRaycast = rr, pointerPressRaycast = rr, useDragThreshold = true
            };
        }
        /// <summary>
        /// No pointerEnter or pointerExit events are sent here, though Unity's input module sends
        /// them as the pointer moves over objects.
        /// </summary>
        public static void PointerDown(GameObject go)
        {
            var ed = NewPointer(go);
            EventSystem.pointerOver = go;
            var press = ExecuteEvents.ExecuteHierarchy(go, ed, ExecuteEvents.pointerDownHandler);
            if (press == null) press = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            ed.pointerPress = press;
            ed.rawPointerPress = go;
            ed.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (ed.pointerDrag != null) ExecuteEvents.Execute(ed.pointerDrag, ed, ExecuteEvents.initializePotentialDrag);
            pressed = ed;
        }
        public static void PointerUp(GameObject go)
        {
            var ed = pressed ?? NewPointer(go);
            pressed = null;
            ed.pointerCurrentRaycast = new RaycastResult { gameObject = go, screenPosition = Input.mousePosition };
            ExecuteEvents.Execute(ed.pointerPress, ed, ExecuteEvents.pointerUpHandler);
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (ed.pointerPress == clickHandler && ed.eligibleForClick && clickHandler != null)
                ExecuteEvents.Execute(ed.pointerPress, ed, ExecuteEvents.pointerClickHandler);
            if (ed.pointerDrag != null && ed.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(go, ed, ExecuteEvents.dropHandler);
                ExecuteEvents.Execute(ed.pointerDrag, ed, ExecuteEvents.endDragHandler);
            }
            ed.dragging = false;
            ed.pointerDrag = null;
        }
        public static void Click(GameObject go) { PointerDown(go); PointerUp(go); }
        public static void Drag(GameObject go, Vector2 delta, int steps = 1)
        {
            PointerDown(go);
            var ed = pressed;
            ed.eligibleForClick = false;
            ed.dragging = true;
            if (ed.pointerDrag == null) ed.pointerDrag = ExecuteEvents.GetEventHandler<IBeginDragHandler>(go) ?? ExecuteEvents.GetEventHandler<IEndDragHandler>(go);
            // beginDrag is sent at once, whatever the delta or useDragThreshold; Unity's input
            // module begins a drag only once the pointer moves, and only past the drag threshold
            // when useDragThreshold is set.
            ExecuteEvents.Execute(ed.pointerDrag, ed, ExecuteEvents.beginDragHandler);
            for (int i = 0; i < steps; i++)
            {
                ed.delta = delta / steps;
                ed.position += ed.delta;
                Input.mousePosition += (Vector3)ed.delta;
                ExecuteEvents.Execute(ed.pointerDrag, ed, ExecuteEvents.dragHandler);
            }
            PointerUp(go);
        }

        public static void RegisterScene(string name, Action build) { SceneManagement.SceneManager.Register(name, build); }
        public static void AddResource(string path, Object asset) { Resources.Add(path, asset); }
        public static void SetDataRoot(string path) { Application.SetRoot(path); }
    }
}
