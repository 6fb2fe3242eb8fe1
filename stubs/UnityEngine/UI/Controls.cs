// Stand-in for the Unity engine: Toggle, ToggleGroup, Slider and Scrollbar.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Only a left click toggles here; Unity's Toggle also flips on a submit event from keyboard or
    /// gamepad navigation.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Toggle : Selectable, IPointerClickHandler
    {
        public enum ToggleTransition { None = 0, Fade = 1 }
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] bool m_IsOn;

        protected Toggle() { }

        public ToggleGroup group
        {
            get { return m_Group; }
            set { SetToggleGroup(value, true); PlayEffect(true); }
        }
        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetToggleGroup(m_Group, false);
            PlayEffect(true);
        }
        protected override void OnDisable()
        {
            SetToggleGroup(null, false);
            base.OnDisable();
        }
        protected override void Start() { PlayEffect(true); }

        void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            var old = m_Group;
            if (m_Group != null) m_Group.UnregisterToggle(this);
            if (setMemberValue) m_Group = newGroup;
            if (newGroup != null && IsActive()) newGroup.RegisterToggle(this);
            if (newGroup != null && newGroup != old && m_IsOn && IsActive()) newGroup.NotifyToggleOn(this);
        }

        // As Unity: turning off the only "on" toggle of a group that does not allow switch-off keeps it
        // on (the callback still reports true); turning one on turns the others of its group off.
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            // The group's rule applies here even when the ToggleGroup component is disabled;
            // Unity's Toggle also requires the group to be active and enabled before enforcing it.
            if (m_Group != null && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
            }
            PlayEffect(toggleTransition == ToggleTransition.None);
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }

        // the checkmark graphic shows through its CanvasRenderer alpha
        void PlayEffect(bool instant)
        {
            if (graphic == null) return;
            graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, instant ? 0f : 0.1f, true);
        }

        void InternalToggle()
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            InternalToggle();
        }
    }

    /// <summary>
    /// Nothing runs on enable or start, so a group that disallows switch-off keeps all its toggles
    /// off until one is turned on; Unity's ToggleGroup, once enabled, turns its first registered
    /// toggle on in that case.
    /// </summary>
    [DisallowMultipleComponent]
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        [NonSerialized] readonly List<Toggle> m_Toggles = new List<Toggle>();

        protected ToggleGroup() { }

        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

        void ValidateToggleIsInGroup(Toggle toggle)
        {
            if (toggle == null || !m_Toggles.Contains(toggle))
                throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
        }
        public void NotifyToggleOn(Toggle toggle)
        {
            ValidateToggleIsInGroup(toggle);
            foreach (var t in m_Toggles.ToArray())
            {
                if (t == toggle) continue;
                t.isOn = false;
            }
        }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public bool AnyTogglesOn() { return m_Toggles.Any(t => t.isOn); }
    }

    // Dragging a Slider or Scrollbar moves it by the pointer's delta over its track (the value does
    // not jump to the press position).
    [RequireComponent(typeof(RectTransform))]
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] RectTransform m_FillRect;
        [SerializeField] RectTransform m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        protected Slider() { }

        public float minValue { get { return m_MinValue; } set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value); UpdateVisuals(); } } }
        public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value); UpdateVisuals(); } } }
        public virtual float value { get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value); } }
        public float normalizedValue
        {
            get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        int axis { get { return m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1; } }
        bool reverseValue { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

        protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }

        float ClampValue(float input)
        {
            float v = Mathf.Clamp(input, minValue, maxValue);
            return m_WholeNumbers ? Mathf.Round(v) : v;
        }
        void Set(float input) { Set(input, true); }
        protected virtual void Set(float input, bool sendCallback)
        {
            float v = ClampValue(input);
            if (m_Value == v) return;
            m_Value = v;
            UpdateVisuals();
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }

        void UpdateVisuals()
        {
            float nv = normalizedValue;
            if (m_FillRect != null && m_FillRect != transform && m_FillRect.parent is RectTransform)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                var fillImage = m_FillRect.GetComponent<Image>();
                if (fillImage != null && fillImage.type == Image.Type.Filled) fillImage.fillAmount = nv;
                else if (reverseValue) min[axis] = 1f - nv;
                else max[axis] = nv;
                m_FillRect.anchorMin = min; m_FillRect.anchorMax = max;
            }
            if (m_HandleRect != null && m_HandleRect != transform && m_HandleRect.parent is RectTransform)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                min[axis] = max[axis] = reverseValue ? 1f - nv : nv;
                m_HandleRect.anchorMin = min; m_HandleRect.anchorMax = max;
            }
        }

        RectTransform Track()
        {
            if (m_HandleRect != null && m_HandleRect.parent is RectTransform h) return h;
            if (m_FillRect != null && m_FillRect.parent is RectTransform f) return f;
            return transform as RectTransform;
        }
        bool MayDrag(PointerEventData e) { return IsActive() && IsInteractable() && e.button == PointerEventData.InputButton.Left; }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            var track = Track();
            if (track == null) return;
            float len = track.rect.size[axis] * track.lossyScale[axis];
            if (len <= 0f) return;
            float d = eventData.delta[axis] / len;
            normalizedValue = normalizedValue + (reverseValue ? -d : d);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
    }

    /// <summary>
    /// Pressing the track outside the handle does nothing here, while Unity's Scrollbar steps the
    /// value towards the pointer for as long as it is held.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] RectTransform m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_Value;
        [SerializeField] float m_Size = 0.2f;
        [SerializeField] int m_NumberOfSteps;
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

        protected Scrollbar() { }

        public float value
        {
            get
            {
                float v = m_Value;
                if (m_NumberOfSteps > 1) v = Mathf.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                return v;
            }
            set { Set(value, true); }
        }
        public float size { get { return m_Size; } set { float s = Mathf.Clamp01(value); if (m_Size != s) { m_Size = s; UpdateVisuals(); } } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        int axis { get { return m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1; } }
        bool reverseValue { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

        protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }

        void Set(float input, bool sendCallback)
        {
            float current = m_Value;
            m_Value = Mathf.Clamp01(input);
            if (current == value) return;
            UpdateVisuals();
            if (sendCallback) m_OnValueChanged.Invoke(value);
        }

        void UpdateVisuals()
        {
            if (m_HandleRect == null || !(m_HandleRect.parent is RectTransform)) return;
            Vector2 min = Vector2.zero, max = Vector2.one;
            float movement = value * (1f - m_Size);
            if (reverseValue) { min[axis] = 1f - movement - m_Size; max[axis] = 1f - movement; }
            else { min[axis] = movement; max[axis] = movement + m_Size; }
            m_HandleRect.anchorMin = min; m_HandleRect.anchorMax = max;
        }

        bool MayDrag(PointerEventData e) { return IsActive() && IsInteractable() && e.button == PointerEventData.InputButton.Left; }
        /// <summary>
        /// Empty here; Unity records where the handle was grabbed, which this delta-based drag does
        /// not use.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            var track = (m_HandleRect != null ? m_HandleRect.parent : transform) as RectTransform;
            if (track == null) return;
            float len = track.rect.size[axis] * track.lossyScale[axis] * (1f - m_Size);
            if (len <= 0f) return;
            float d = eventData.delta[axis] / len;
            Set(m_Value + (reverseValue ? -d : d), true);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
    }
}
