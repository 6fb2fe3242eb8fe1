// Stand-in for the Unity engine: Selectable (states, transitions, CanvasGroup rules), its settings structs and Button.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock : IEquatable<ColorBlock>
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255),
                    pressedColor = new Color32(200, 200, 200, 255), disabledColor = new Color32(200, 200, 200, 128),
                    colorMultiplier = 1f, fadeDuration = 0.1f
                };
            }
        }
        public bool Equals(ColorBlock o)
        {
            return normalColor == o.normalColor && highlightedColor == o.highlightedColor && pressedColor == o.pressedColor
                && disabledColor == o.disabledColor && colorMultiplier == o.colorMultiplier && fadeDuration == o.fadeDuration;
        }
        public override bool Equals(object obj) { return obj is ColorBlock c && Equals(c); }
        public override int GetHashCode() { return normalColor.GetHashCode() ^ pressedColor.GetHashCode(); }
    }

    [Serializable]
    public struct SpriteState : IEquatable<SpriteState>
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
        public bool Equals(SpriteState o) { return highlightedSprite == o.highlightedSprite && pressedSprite == o.pressedSprite && disabledSprite == o.disabledSprite; }
    }

    [Serializable]
    public class AnimationTriggers
    {
        public string normalTrigger { get; set; } = "Normal";
        public string highlightedTrigger { get; set; } = "Highlighted";
        public string pressedTrigger { get; set; } = "Pressed";
        public string disabledTrigger { get; set; } = "Disabled";
    }

    [Serializable]
    public struct Navigation : IEquatable<Navigation>
    {
        [Flags] public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
        public bool Equals(Navigation o)
        {
            return mode == o.mode && selectOnUp == o.selectOnUp && selectOnDown == o.selectOnDown && selectOnLeft == o.selectOnLeft && selectOnRight == o.selectOnRight;
        }
    }

    /// <summary>
    /// Unlike Unity's Selectable, this stub implements no move handler and no FindSelectableOn
    /// lookups, so move events never shift selection, and the selectOn targets in Navigation are
    /// stored but never read. It also does not react when a parent CanvasGroup changes, so toggling
    /// that group leaves the visual state unchanged until the next pointer, select or property
    /// event.
    /// </summary>
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Disabled = 3 }

        static readonly List<Selectable> s_List = new List<Selectable>();

        [SerializeField] Navigation m_Navigation = Navigation.defaultNavigation;
        [SerializeField] Transition m_Transition = Transition.ColorTint;
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] SpriteState m_SpriteState;
        [SerializeField] AnimationTriggers m_AnimationTriggers = new AnimationTriggers();
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] bool m_Interactable = true;
        [NonSerialized] SelectionState m_CurrentSelectionState;
        [NonSerialized] bool isPointerInside, isPointerDown, hasSelection;

        protected Selectable() { }

        /// <summary>
        /// Unity also exposes navigation, transition, colors and animationTriggers as public
        /// properties; this stub does not, so those settings keep their field defaults: automatic
        /// navigation, color tint, the default color block and the Normal, Highlighted, Pressed and
        /// Disabled triggers.
        /// </summary>
        public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; OnSetProperty(); } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; OnSetProperty(); } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; OnSetProperty(); } }
        public Animator animator { get { return GetComponent<Animator>(); } }
        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                var es = EventSystem.current;
                if (!value && es != null && es.currentSelectedGameObject == gameObject) es.SetSelectedGameObject(null);
                if (value) UpdateSelectionState(null);
                OnSetProperty();
            }
        }

        // Unity: interactable and no enabled CanvasGroup above (up to one that ignores its parents) forbids it.
        public virtual bool IsInteractable() { return m_Interactable && CanvasGroup.Allows(transform, false); }

        protected override void Awake() { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable()
        {
            s_List.Add(this);
            var state = SelectionState.Normal;
            if (hasSelection) state = SelectionState.Highlighted;
            m_CurrentSelectionState = state;
            isPointerDown = false;
            InternalEvaluateAndTransitionToSelectionState(true);
        }
        protected override void OnDisable() { s_List.Remove(this); InstantClearState(); }

        void OnSetProperty() { InternalEvaluateAndTransitionToSelectionState(false); }

        protected virtual void InstantClearState()
        {
            isPointerInside = false; isPointerDown = false; hasSelection = false;
            switch (m_Transition)
            {
                case Transition.ColorTint: StartColorTween(Color.white, true); break;
                case Transition.SpriteSwap: DoSpriteSwap(null); break;
                case Transition.Animation: TriggerAnimation(m_AnimationTriggers.normalTrigger); break;
            }
        }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            Color tint; Sprite sprite; string trigger;
            switch (state)
            {
                case SelectionState.Highlighted: tint = m_Colors.highlightedColor; sprite = m_SpriteState.highlightedSprite; trigger = m_AnimationTriggers.highlightedTrigger; break;
                case SelectionState.Pressed: tint = m_Colors.pressedColor; sprite = m_SpriteState.pressedSprite; trigger = m_AnimationTriggers.pressedTrigger; break;
                case SelectionState.Disabled: tint = m_Colors.disabledColor; sprite = m_SpriteState.disabledSprite; trigger = m_AnimationTriggers.disabledTrigger; break;
                default: tint = m_Colors.normalColor; sprite = null; trigger = m_AnimationTriggers.normalTrigger; break;
            }
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            switch (m_Transition)
            {
                case Transition.ColorTint: StartColorTween(tint * m_Colors.colorMultiplier, instant); break;
                case Transition.SpriteSwap: DoSpriteSwap(sprite); break;
                case Transition.Animation: TriggerAnimation(trigger); break;
            }
        }

        void StartColorTween(Color c, bool instant)
        {
            if (m_TargetGraphic == null) return;
            m_TargetGraphic.CrossFadeColor(c, instant ? 0f : m_Colors.fadeDuration, true, true);
        }
        void DoSpriteSwap(Sprite s) { if (image != null) image.overrideSprite = s; }
        void TriggerAnimation(string trigger)
        {
            var a = animator;
            if (m_Transition != Transition.Animation || a == null || !a.isActiveAndEnabled || string.IsNullOrEmpty(trigger)) return;
            a.ResetTrigger(m_AnimationTriggers.normalTrigger);
            a.ResetTrigger(m_AnimationTriggers.pressedTrigger);
            a.ResetTrigger(m_AnimationTriggers.highlightedTrigger);
            a.ResetTrigger(m_AnimationTriggers.disabledTrigger);
            a.SetTrigger(trigger);
        }

        protected bool IsPressed() { return IsActive() && isPointerInside && isPointerDown; }
        protected bool IsHighlighted(BaseEventData eventData)
        {
            if (!IsActive() || IsPressed()) return false;
            bool selected = hasSelection;
            if (eventData is PointerEventData p)
                selected |= (isPointerDown && !isPointerInside && p.pointerPress == gameObject)
                    || (!isPointerDown && isPointerInside && p.pointerPress == gameObject)
                    || (!isPointerDown && isPointerInside && p.pointerPress == null);
            else selected |= isPointerInside;
            return selected;
        }
        protected void UpdateSelectionState(BaseEventData eventData)
        {
            if (IsPressed()) m_CurrentSelectionState = SelectionState.Pressed;
            else if (IsHighlighted(eventData)) m_CurrentSelectionState = SelectionState.Highlighted;
            else m_CurrentSelectionState = SelectionState.Normal;
        }
        void EvaluateAndTransitionToSelectionState(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            UpdateSelectionState(eventData);
            InternalEvaluateAndTransitionToSelectionState(false);
        }
        void InternalEvaluateAndTransitionToSelectionState(bool instant)
        {
            var state = m_CurrentSelectionState;
            if (IsActive() && !IsInteractable()) state = SelectionState.Disabled;
            DoStateTransition(state, instant);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            var es = EventSystem.current;
            if (IsInteractable() && m_Navigation.mode != Navigation.Mode.None && es != null) es.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true;
            EvaluateAndTransitionToSelectionState(eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            isPointerDown = false;
            EvaluateAndTransitionToSelectionState(eventData);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es == null || es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }
    }

    /// <summary>
    /// Unity's Button also handles submit events, invoking onClick and briefly showing the pressed
    /// state when a selected button is submitted. This stub handles pointer clicks only, so a
    /// keyboard or gamepad submit raises nothing.
    /// </summary>
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        protected Button() { }

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press();
        }
    }
}
