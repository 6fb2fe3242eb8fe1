// Stand-in for the Unity engine: Event and EventType, the mouse events that OnGUI receives.
namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12, Ignore = 11 }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }
        public int clickCount { get; set; }

        static Vector3 lastMouse;

        // OnGUI runs once for each mouse event of the frame, with the GUI's top-left origin
        internal static void Dispatch()
        {
            var m = Input.mousePosition;
            var pos = new Vector2(m.x, Screen.height - m.y);
            var delta = new Vector2(m.x - lastMouse.x, lastMouse.y - m.y);
            lastMouse = m;
            if (Input.GetMouseButtonDown(0)) Send(EventType.MouseDown, pos, delta);
            else if (Input.GetMouseButton(0) && delta != Vector2.zero) Send(EventType.MouseDrag, pos, delta);
            if (Input.GetMouseButtonUp(0)) Send(EventType.MouseUp, pos, delta);
            current = null;
        }
        static void Send(EventType t, Vector2 pos, Vector2 delta)
        {
            current = new Event { type = t, mousePosition = pos, delta = delta, clickCount = 1 };
            Engine.Broadcast("OnGUI");
        }
        internal static void Reset() { lastMouse = Vector3.zero; current = null; }
    }
}
