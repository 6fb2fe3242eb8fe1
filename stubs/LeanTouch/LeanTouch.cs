// Stand-in for the Lean Touch plug-in: LeanTouch, the fingers and gestures of each frame, read from the engine's touches (or, with none, the mouse), and the helpers that move, turn and scale objects with them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    // The scene may hold a LeanTouch; if it does not, the first use of the statics creates a hidden
    // one ("LeanTouch", kept across scene loads) so that the finger events fire every frame.
    public class LeanTouch : MonoBehaviour
    {
        public static LeanTouch Instance;
        public static readonly List<LeanFinger> Fingers = new List<LeanFinger>();

        static Action<LeanFinger> fingerDown, fingerUp;
        static int refreshedFrame = -1;

        public static event Action<LeanFinger> OnFingerDown { add { EnsureInstance(); fingerDown += value; } remove { fingerDown -= value; } }
        public static event Action<LeanFinger> OnFingerUp { add { EnsureInstance(); fingerUp += value; } remove { fingerUp -= value; } }

        // Average movement of the held fingers since the last frame, in pixels.
        public static Vector2 DragDelta { get { Refresh(); return GetDeltaScreenPosition(Held()); } }
        // Ratio of the fingers' spread now to their spread last frame (1 with fewer than two fingers).
        public static float PinchScale { get { Refresh(); return GetPinchScale(Held()); } }
        // Degrees the fingers turned about their centre since the last frame; counter-clockwise on screen is positive.
        public static float TwistDegrees { get { Refresh(); return GetTwistDegrees(Held()); } }

        public static Vector2 GetCenterOfFingers() { Refresh(); return Center(Held(), false); }

        protected virtual void Awake() { if (Instance == null) Instance = this; }
        protected virtual void OnDestroy() { if (Instance == this) Instance = null; }
        protected virtual void Update() { Refresh(); }

        static void EnsureInstance()
        {
            if (Instance != null) return;
            if (!ReferenceEquals(Instance, null)) { Fingers.Clear(); refreshedFrame = -1; } // the old one was destroyed (engine reset)
            foreach (var t in FindObjectsOfType<LeanTouch>()) { Instance = t; return; }
            var go = new GameObject("LeanTouch");
            go.hideFlags = HideFlags.HideInHierarchy;
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<LeanTouch>();
        }

        static void Refresh()
        {
            EnsureInstance();
            if (refreshedFrame == Time.frameCount) return;
            refreshedFrame = Time.frameCount;
            Fingers.RemoveAll(f => !f.Set);
            foreach (var f in Fingers) { f.LastSet = true; f.Set = false; f.LastScreenPosition = f.ScreenPosition; }
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var t = Input.GetTouch(i);
                    Poll(t.fingerId, t.position, t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled);
                }
            }
            else Poll(0, Input.mousePosition, Input.GetMouseButton(0));
            foreach (var f in Fingers.ToArray())
            {
                if (f.Down) fingerDown?.Invoke(f);
                if (f.Up) fingerUp?.Invoke(f);
            }
        }

        static void Poll(int index, Vector2 position, bool held)
        {
            var f = Fingers.Find(x => x.Index == index);
            if (f == null)
            {
                if (!held) return;
                f = new LeanFinger { Index = index, LastScreenPosition = position };
                Fingers.Add(f);
            }
            f.ScreenPosition = position;
            f.Set = held;
        }

        static List<LeanFinger> Held() { return Fingers.FindAll(f => f.Set); }

        static Vector2 Center(List<LeanFinger> fingers, bool last)
        {
            if (fingers.Count == 0) return Vector2.zero;
            var sum = Vector2.zero;
            foreach (var f in fingers) sum += last ? f.LastScreenPosition : f.ScreenPosition;
            return sum / fingers.Count;
        }

        public static Vector2 GetDeltaScreenPosition(List<LeanFinger> fingers)
        {
            if (fingers.Count == 0) return Vector2.zero;
            return Center(fingers, false) - Center(fingers, true);
        }

        public static float GetPinchScale(List<LeanFinger> fingers)
        {
            if (fingers.Count < 2) return 1f;
            Vector2 c = Center(fingers, false), lc = Center(fingers, true);
            float d = 0f, ld = 0f;
            foreach (var f in fingers) { d += (f.ScreenPosition - c).magnitude; ld += (f.LastScreenPosition - lc).magnitude; }
            return ld > 0f ? d / ld : 1f;
        }

        public static float GetTwistDegrees(List<LeanFinger> fingers)
        {
            if (fingers.Count < 2) return 0f;
            Vector2 c = Center(fingers, false), lc = Center(fingers, true);
            float sum = 0f;
            foreach (var f in fingers)
            {
                Vector2 a = f.ScreenPosition - c, b = f.LastScreenPosition - lc;
                sum += Mathf.DeltaAngle(Mathf.Atan2(b.y, b.x) * Mathf.Rad2Deg, Mathf.Atan2(a.y, a.x) * Mathf.Rad2Deg);
            }
            return sum / fingers.Count;
        }

        static Camera Cam()
        {
            var camera = Camera.main;
            if (camera == null) Debug.LogError("LeanTouch: no camera given and no main camera found.");
            return camera;
        }

        // The world point at the object's depth under a screen point.
        static Vector3 WorldAt(Camera cam, Vector2 screenPoint, Vector3 objectPosition)
        {
            var depth = cam.WorldToScreenPoint(objectPosition).z;
            return cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, depth));
        }

        // Moves the object so that it stays under the fingers: a UI element by the pixels, a world object at its depth in front of the camera.
        public static void MoveObject(Transform transform, Vector2 deltaScreenPosition)
        {
            if (transform == null || deltaScreenPosition == Vector2.zero) return;
            if (transform is RectTransform) { transform.position += (Vector3)deltaScreenPosition; return; }
            var cam = Cam();
            if (cam == null) return;
            var screen = cam.WorldToScreenPoint(transform.position) + (Vector3)deltaScreenPosition;
            transform.position = cam.ScreenToWorldPoint(screen);
        }

        // Turns the object about the camera's forward axis (the screen's normal for UI).
        public static void RotateObject(Transform transform, float deltaDegrees)
        {
            if (transform == null || deltaDegrees == 0f) return;
            Vector3 axis = Vector3.forward;
            if (!(transform is RectTransform)) { var cam = Cam(); if (cam == null) return; axis = cam.transform.forward; }
            transform.rotation = Quaternion.AngleAxis(deltaDegrees, axis) * transform.rotation;
        }

        public static void ScaleObject(Transform transform, float scale)
        {
            if (transform == null || scale == 1f) return;
            transform.localScale *= scale;
        }

        // As RotateObject, about the point under the given screen position.
        public static void RotateObjectRelative(Transform transform, float deltaDegrees, Vector2 referencePoint)
        {
            if (transform == null || deltaDegrees == 0f) return;
            if (transform is RectTransform) { transform.RotateAround((Vector3)referencePoint, Vector3.forward, deltaDegrees); return; }
            var cam = Cam();
            if (cam == null) return;
            transform.RotateAround(WorldAt(cam, referencePoint, transform.position), cam.transform.forward, deltaDegrees);
        }

        // As ScaleObject, keeping the point under the given screen position where it is.
        public static void ScaleObjectRelative(Transform transform, float scale, Vector2 referencePoint)
        {
            if (transform == null || scale == 1f) return;
            Vector3 pivot;
            if (transform is RectTransform) pivot = new Vector3(referencePoint.x, referencePoint.y, transform.position.z);
            else { var cam = Cam(); if (cam == null) return; pivot = WorldAt(cam, referencePoint, transform.position); }
            transform.position = pivot + (transform.position - pivot) * scale;
            transform.localScale *= scale;
        }
    }
}
