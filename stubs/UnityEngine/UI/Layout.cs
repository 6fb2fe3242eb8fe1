// Stand-in for the Unity engine: UI layout components (kept as settings; nothing is laid out) and CanvasScaler.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; SetDirty(); } }

        protected void SetDirty() { }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);

        protected GridLayoutGroup() { }

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
    }

    // Sets the canvas scale factor each Update, with Unity's formulas.
    [RequireComponent(typeof(Canvas))]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }

        [SerializeField] ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] protected float m_ReferencePixelsPerUnit = 100f;
        [SerializeField] protected float m_ScaleFactor = 1f;
        [SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField] protected ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField] protected float m_MatchWidthOrHeight;
        [SerializeField] protected Unit m_PhysicalUnit = Unit.Points;
        [SerializeField] protected float m_FallbackScreenDPI = 96f;
        [SerializeField] protected float m_DefaultSpriteDPI = 96f;
        [SerializeField] protected float m_DynamicPixelsPerUnit = 1f;

        protected CanvasScaler() { }

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set
            {
                m_ReferenceResolution = value;
                if (m_ReferenceResolution.x > -1e-5f && m_ReferenceResolution.x < 1e-5f) m_ReferenceResolution.x = 1e-5f * Mathf.Sign(m_ReferenceResolution.x);
                if (m_ReferenceResolution.y > -1e-5f && m_ReferenceResolution.y < 1e-5f) m_ReferenceResolution.y = 1e-5f * Mathf.Sign(m_ReferenceResolution.y);
            }
        }

        protected override void OnEnable() { Handle(); }
        protected override void OnDisable() { SetScaleFactor(1f); SetReferencePixelsPerUnit(100f); }
        protected virtual void Update() { Handle(); }

        protected virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas) return;
            if (canvas.renderMode == RenderMode.WorldSpace) { SetScaleFactor(m_DynamicPixelsPerUnit); SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit); return; }
            switch (m_UiScaleMode)
            {
                case ScaleMode.ConstantPixelSize: SetScaleFactor(m_ScaleFactor); SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit); break;
                case ScaleMode.ScaleWithScreenSize: HandleScaleWithScreenSize(); break;
                case ScaleMode.ConstantPhysicalSize: HandleConstantPhysicalSize(); break;
            }
        }
        protected virtual void HandleScaleWithScreenSize()
        {
            var screen = new Vector2(Screen.width, Screen.height);
            float scale = 1f;
            switch (m_ScreenMatchMode)
            {
                case ScreenMatchMode.MatchWidthOrHeight:
                    float lw = Mathf.Log(screen.x / m_ReferenceResolution.x, 2f);
                    float lh = Mathf.Log(screen.y / m_ReferenceResolution.y, 2f);
                    scale = Mathf.Pow(2f, Mathf.Lerp(lw, lh, m_MatchWidthOrHeight));
                    break;
                case ScreenMatchMode.Expand: scale = Mathf.Min(screen.x / m_ReferenceResolution.x, screen.y / m_ReferenceResolution.y); break;
                case ScreenMatchMode.Shrink: scale = Mathf.Max(screen.x / m_ReferenceResolution.x, screen.y / m_ReferenceResolution.y); break;
            }
            SetScaleFactor(scale);
            SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit);
        }
        protected virtual void HandleConstantPhysicalSize()
        {
            float dpi = Screen.dpi > 0f ? Screen.dpi : m_FallbackScreenDPI;
            float target = 1f;
            switch (m_PhysicalUnit)
            {
                case Unit.Centimeters: target = 2.54f; break;
                case Unit.Millimeters: target = 25.4f; break;
                case Unit.Inches: target = 1f; break;
                case Unit.Points: target = 72f; break;
                case Unit.Picas: target = 6f; break;
            }
            SetScaleFactor(dpi / target);
            SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit * target / m_DefaultSpriteDPI);
        }
        /// <summary>
        /// This sets the factor and calls Place on every call, and Update calls it each frame;
        /// Unity's version returns early when the factor equals the last one it set.
        /// </summary>
        protected void SetScaleFactor(float scaleFactor)
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null) return;
            canvas.scaleFactor = scaleFactor;
            canvas.Place();
        }
        protected void SetReferencePixelsPerUnit(float referencePixelsPerUnit)
        {
            var canvas = GetComponent<Canvas>();
            if (canvas != null) canvas.referencePixelsPerUnit = referencePixelsPerUnit;
        }
    }
}
