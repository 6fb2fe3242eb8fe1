// Stand-in for the Unity engine: ScrollRect (content moved by drags and scrolls, normalized positions, scrollbars).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unity's ScrollRect also takes scroll-wheel events and runs a LateUpdate that keeps the
    /// content moving by inertia and springs elastic content back over time; this stub has neither,
    /// so m_Velocity is recorded but never moves the content.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] bool m_Inertia = true;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_Normalized;
        [NonSerialized] Vector2 m_Velocity;
        [NonSerialized] bool m_Dragging;
        [NonSerialized] Vector2 m_DragStart;

        protected ScrollRect() { }

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        protected override void OnEnable()
        {
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
        }
        protected override void OnDisable()
        {
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            m_Dragging = false;
            m_Velocity = Vector2.zero;
        }

        // content and view extents along an axis, in the view's local space
        bool Extents(int axis, out float viewMin, out float hidden, out float contentMin)
        {
            viewMin = hidden = contentMin = 0f;
            var v = viewRect;
            if (m_Content == null || v == null) return false;
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            float mn = float.MaxValue, mx = float.MinValue;
            foreach (var c in corners) { float x = v.InverseTransformPoint(c)[axis]; mn = Mathf.Min(mn, x); mx = Mathf.Max(mx, x); }
            var vr = v.rect;
            viewMin = axis == 0 ? vr.xMin : vr.yMin;
            hidden = (mx - mn) - (axis == 0 ? vr.width : vr.height);
            contentMin = mn;
            return true;
        }

        // Where the content is larger than the view the position follows the content; else it is the stored value.
        float GetNormalized(int axis)
        {
            // Unity instead returns 0 or 1 in that case, 1 when the view's min edge lies past the
            // content's.
            float viewMin, hidden, contentMin;
            if (Extents(axis, out viewMin, out hidden, out contentMin) && hidden > 0.001f) return (viewMin - contentMin) / hidden;
            return m_Normalized[axis];
        }
        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            float old = GetNormalized(axis);
            float viewMin, hidden, contentMin;
            if (Extents(axis, out viewMin, out hidden, out contentMin) && hidden > 0.001f)
            {
                float delta = (viewMin - value * hidden) - contentMin;
                var local = Vector3.zero; local[axis] = delta;
                m_Content.position += viewRect.TransformVector(local);
            }
            var n = m_Normalized; n[axis] = value; m_Normalized = n;
            // Scrollbars and onValueChanged are updated here at once, unlike Unity, which does
            // both in LateUpdate after it sees the content move.
            if (old != value) Changed();
        }
        void Changed()
        {
            var p = normalizedPosition;
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.value = p.x;
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.value = p.y;
            m_OnValueChanged.Invoke(p);
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }
        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalizedPosition(value, 1); } }
        void SetHorizontalNormalizedPosition(float value) { SetNormalizedPosition(value, 0); }
        void SetVerticalNormalizedPosition(float value) { SetNormalizedPosition(value, 1); }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null) return;
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position == m_Content.anchoredPosition) return;
            m_Content.anchoredPosition = position;
            if (m_MovementType == MovementType.Clamped) Clamp();
            UpdateStored();
            Changed();
        }
        void UpdateStored()
        {
            for (int axis = 0; axis < 2; axis++)
            {
                float viewMin, hidden, contentMin;
                if (Extents(axis, out viewMin, out hidden, out contentMin) && hidden > 0.001f) { var n = m_Normalized; n[axis] = (viewMin - contentMin) / hidden; m_Normalized = n; }
            }
        }
        // keeps the view inside the content (a content smaller than the view stays where the drag began)
        void Clamp()
        {
            for (int axis = 0; axis < 2; axis++)
            {
                float viewMin, hidden, contentMin;
                if (!Extents(axis, out viewMin, out hidden, out contentMin)) return;
                if (hidden > 0.001f)
                {
                    float n = (viewMin - contentMin) / hidden;
                    if (n < 0f || n > 1f)
                    {
                        var local = Vector3.zero; local[axis] = (viewMin - Mathf.Clamp01(n) * hidden) - contentMin;
                        m_Content.position += viewRect.TransformVector(local);
                    }
                }
                else if (m_Dragging)
                {
                    var ap = m_Content.anchoredPosition; ap[axis] = m_DragStart[axis]; m_Content.anchoredPosition = ap;
                }
            }
        }

        Vector2 LocalDelta(Vector2 screenDelta)
        {
            var s = viewRect != null ? viewRect.lossyScale : Vector3.one;
            return new Vector2(s.x != 0f ? screenDelta.x / s.x : screenDelta.x, s.y != 0f ? screenDelta.y / s.y : screenDelta.y);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Velocity = Vector2.zero;
        }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            m_Dragging = true;
            m_DragStart = m_Content.anchoredPosition;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            if (!m_Dragging) OnBeginDrag(eventData);
            var d = LocalDelta(eventData.delta);
            float dt = Time.unscaledDeltaTime > 0f ? Time.unscaledDeltaTime : 0.02f;
            m_Velocity = new Vector2(m_Horizontal ? d.x / dt : 0f, m_Vertical ? d.y / dt : 0f);
            // Elastic content follows the pointer past its bounds here with no resistance and is
            // clamped only when the drag ends; Unity damps the overshoot while dragging.
            SetContentAnchoredPosition(m_Content.anchoredPosition + d);
        }
        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (m_Dragging && m_MovementType == MovementType.Elastic && m_Content != null) { Clamp(); UpdateStored(); }
            m_Dragging = false;
            if (!m_Inertia) m_Velocity = Vector2.zero;
        }
    }
}
