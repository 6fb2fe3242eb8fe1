// Stand-in for the Unity engine: Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility and the text enums.

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    // A root canvas in ScreenSpaceOverlay covers the screen as in Unity: its RectTransform sits at the
    // screen centre, sized to the screen divided by scaleFactor and scaled by scaleFactor.
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool isRootCanvas { get { return ParentCanvas() == null; } }
        public Canvas rootCanvas
        {
            get { var c = this; for (var p = c.ParentCanvas(); p != null; p = p.ParentCanvas()) c = p; return c; }
        }

        Canvas ParentCanvas()
        {
            var p = transform.parent;
            return p == null ? null : p.GetComponentInParent<Canvas>();
        }

        internal override void EngineEnable() { Place(); }
        internal override void EngineUpdate() { Place(); }
        internal void Place()
        {
            if (renderMode != RenderMode.ScreenSpaceOverlay || !isRootCanvas || !(transform is RectTransform rt)) return;
            float s = scaleFactor <= 0f ? 1f : scaleFactor;
            rt.anchorMin = Vector2.zero; rt.anchorMax = Vector2.zero; rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width / s, Screen.height / s);
            rt.localScale = new Vector3(s, s, s);
            rt.rotation = Quaternion.identity;
            rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }

        // true when the groups above t (as Unity combines them) allow interaction / raycasts
        internal static bool Allows(Transform t, bool raycasts)
        {
            for (; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!(raycasts ? g.blocksRaycasts : g.interactable)) return false;
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) return true;
            }
            return true;
        }
    }

    public sealed class CanvasRenderer : Component
    {
        Color col = Color.white;
        public void SetColor(Color color) { col = color; }
        public Color GetColor() { return col; }
        public void SetAlpha(float alpha) { col.a = alpha; }
    }

    public static class RectTransformUtility
    {
        // An overlay canvas is seen without a camera, whatever camera the caller passes (Unity's
        // raycaster hands such callers a null event camera).
        static Camera CameraFor(Transform t, Camera cam)
        {
            if (cam == null || t == null) return cam;
            var c = t.GetComponentInParent<Canvas>();
            if (c != null && c.rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay) return null;
            return cam;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            if (rect == null) return false;
            cam = CameraFor(rect, cam);
            Vector3 origin, dir;
            if (cam == null) { origin = new Vector3(screenPoint.x, screenPoint.y, -1000f); dir = Vector3.forward; }
            else { var ray = cam.ScreenPointToRay(screenPoint); origin = ray.origin; dir = ray.direction; }
            Vector3 n = rect.rotation * Vector3.back;
            float den = Vector3.Dot(dir, n);
            if (Mathf.Abs(den) < 1e-6f) return false;
            float d = Vector3.Dot(rect.position - origin, n) / den;
            if (d < 0f && cam != null) return false;
            worldPoint = origin + dir * d;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 w;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out w)) return false;
            localPoint = rect.InverseTransformPoint(w);
            return true;
        }
    }
}
