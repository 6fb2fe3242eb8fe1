// Stand-in for the Unity engine: Camera (projection math, screen/viewport/world conversions) and Skybox.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        float? fixedAspect;

        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public int cullingMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }

        public Rect pixelRect
        {
            get
            {
                float tw = targetTexture != null ? targetTexture.width : Screen.width;
                float th = targetTexture != null ? targetTexture.height : Screen.height;
                var r = rect;
                float x0 = Mathf.Clamp01(r.xMin), y0 = Mathf.Clamp01(r.yMin), x1 = Mathf.Clamp01(r.xMax), y1 = Mathf.Clamp01(r.yMax);
                return new Rect(x0 * tw, y0 * th, (x1 - x0) * tw, (y1 - y0) * th);
            }
            set
            {
                float tw = targetTexture != null ? targetTexture.width : Screen.width;
                float th = targetTexture != null ? targetTexture.height : Screen.height;
                rect = new Rect(value.x / tw, value.y / th, value.width / tw, value.height / th);
            }
        }
        public float aspect
        {
            get { if (fixedAspect.HasValue) return fixedAspect.Value; var r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; }
            // Once set, the aspect stays fixed, because this stub has no ResetAspect to go back to
            // the pixel-rect ratio as Unity does.
            set { fixedAspect = value; }
        }

        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera current { get; internal set; }

        // View space here: x right, y up, z = distance along transform.forward (left-handed).
        Vector3 ToView(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }
        Vector3 FromView(Vector3 view) { return transform.position + transform.rotation * view; }
        void HalfSize(float z, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            hw = hh * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var v = ToView(position);
            float hw, hh;
            HalfSize(orthographic ? 1f : v.z, out hw, out hh);
            if (hw == 0f || hh == 0f) return new Vector3(0.5f, 0.5f, v.z);
            return new Vector3(0.5f + v.x / (2f * hw), 0.5f + v.y / (2f * hh), v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hw, hh;
            HalfSize(position.z, out hw, out hh);
            return FromView(new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z));
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.width == 0f ? 0f : (position.x - r.x) / r.width, r.height == 0f ? 0f : (position.y - r.y) / r.height, position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 position)
        {
            var origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            var dir = orthographic ? transform.forward : (origin - transform.position).normalized;
            return new Ray(origin, dir);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }
}
