// Stand-in for the Unity engine: InputField (text with content-type validation, label, focus, end of edit).
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
    {
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] InputType m_InputType = InputType.Standard;
        [SerializeField] char m_AsteriskChar = '*';
        [SerializeField] CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] LineType m_LineType = LineType.SingleLine;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = "";
        [NonSerialized] bool m_AllowInput, m_WasCanceled;
        [NonSerialized] string m_OriginalText = "";
        protected int m_CaretPosition, m_CaretSelectPosition;

        protected InputField() { }

        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                if (value == null) value = "";
                value = value.Replace("\0", string.Empty);
                if (m_LineType == LineType.SingleLine) value = value.Replace("\n", "").Replace("\t", "");
                if (m_CharacterValidation != CharacterValidation.None)
                {
                    var sb = new StringBuilder();
                    int n = m_CharacterLimit > 0 ? Math.Min(m_CharacterLimit, value.Length) : value.Length;
                    for (int i = 0; i < n; i++)
                    {
                        char c = Validate(sb.ToString(), sb.Length, value[i]);
                        if (c != 0) sb.Append(c);
                    }
                    m_Text = sb.ToString();
                }
                else m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
                m_CaretPosition = Mathf.Clamp(m_CaretPosition, 0, m_Text.Length);
                m_CaretSelectPosition = Mathf.Clamp(m_CaretSelectPosition, 0, m_Text.Length);
                m_OnValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        protected char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.None: return ch;
                case CharacterValidation.Integer:
                case CharacterValidation.Decimal:
                    if (pos == 0 && text.Length > 0 && text[0] == '-') return (char)0;
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0) return ch;
                    if (ch == '.' && m_CharacterValidation == CharacterValidation.Decimal && !text.Contains(".")) return ch;
                    return (char)0;
                case CharacterValidation.Alphanumeric:
                    return (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') ? ch : (char)0;
                case CharacterValidation.Name:
                    if (char.IsLetter(ch))
                    {
                        bool wordStart = pos == 0 || text[pos - 1] == ' ';
                        return wordStart ? char.ToUpper(ch) : (text[pos - 1] == '\'' ? ch : char.ToLower(ch));
                    }
                    if (ch == '\'') return pos > 0 && text[pos - 1] != ' ' && text[pos - 1] != '\'' && !text.Contains("'") ? ch : (char)0;
                    if (ch == ' ') return pos > 0 && text[pos - 1] != ' ' && text[pos - 1] != '\'' ? ch : (char)0;
                    return (char)0;
                case CharacterValidation.EmailAddress:
                    if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9')) return ch;
                    if (ch == '@' && text.IndexOf('@') == -1) return ch;
                    if ("!#$%&'*+-/=?^_`{|}~".IndexOf(ch) != -1) return ch;
                    if (ch == '.' && (pos == 0 || text[pos - 1] != '.')) return ch;
                    return (char)0;
            }
            return ch;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Text == null) m_Text = "";
            UpdateLabel();
        }
        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        protected void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }

        public void MoveTextEnd(bool shift)
        {
            int p = m_Text.Length;
            if (shift) m_CaretSelectPosition = p; else { m_CaretPosition = p; m_CaretSelectPosition = p; }
        }

        // Focus comes at once (Unity waits for the next LateUpdate).
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || m_AllowInput) return;
            var es = EventSystem.current;
            m_AllowInput = true;
            m_OriginalText = m_Text;
            m_WasCanceled = false;
            MoveTextEnd(false);
            if (es != null && es.currentSelectedGameObject != gameObject) es.SetSelectedGameObject(gameObject);
            UpdateLabel();
        }
        public void DeactivateInputField()
        {
            if (!m_AllowInput) return;
            m_AllowInput = false;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            // This stub handles no key or character input, so text changes only through the text
            // property, and nothing here sets m_WasCanceled to true; this restore therefore never
            // runs, unlike Unity, where Escape cancels the edit and brings back the original text.
            if (m_WasCanceled && IsInteractable()) text = m_OriginalText;
            m_CaretPosition = m_CaretSelectPosition = 0;
            m_OnEndEdit.Invoke(m_Text);
            UpdateLabel();
        }

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }
        /// <summary>
        /// Drags are ignored in this stub; in Unity a left-button drag extends the text selection
        /// from the caret.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
