// Stand-in for the Unity engine: Dropdown (options, value, caption, a list built from the template).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            [SerializeField] Sprite m_Image;
            public OptionData() { }
            public OptionData(string text) { m_Text = text; }
            public string text { get { return m_Text; } set { m_Text = value; } }
            public Sprite image { get { return m_Image; } set { m_Image = value; } }
        }

        [Serializable]
        public class OptionDataList
        {
            [SerializeField] List<OptionData> m_Options = new List<OptionData>();
            public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
        }

        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        static readonly OptionData s_NoOptionData = new OptionData();

        [SerializeField] RectTransform m_Template;
        [SerializeField] Text m_CaptionText;
        [SerializeField] Image m_CaptionImage;
        [SerializeField] Text m_ItemText;
        [SerializeField] Image m_ItemImage;
        [SerializeField] int m_Value;
        [SerializeField] OptionDataList m_Options = new OptionDataList();
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
        [NonSerialized] GameObject m_Dropdown;

        protected Dropdown() { }

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }
        public List<OptionData> options { get { return m_Options.options; } set { m_Options.options = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, options.Count - 1);
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            if (m_CaptionImage != null) m_CaptionImage.enabled = m_CaptionImage.sprite != null;
            if (m_Template != null) m_Template.gameObject.SetActive(false);
        }
        protected override void Start() { base.Start(); RefreshShownValue(); }

        public void RefreshShownValue()
        {
            // An out-of-range value gives a blank caption and no image in this stub, unlike Unity,
            // which clamps the value to the nearest option and shows that one.
            var data = options.Count > 0 && m_Value >= 0 && m_Value < options.Count ? options[m_Value] : s_NoOptionData;
            if (m_CaptionText != null) m_CaptionText.text = data.text ?? "";
            if (m_CaptionImage != null) { m_CaptionImage.sprite = data.image; m_CaptionImage.enabled = m_CaptionImage.sprite != null; }
        }

        public void AddOptions(List<string> options)
        {
            foreach (var s in options) this.options.Add(new OptionData(s));
            RefreshShownValue();
        }

        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }

        // sibling-index path from an ancestor down to t
        static List<int> PathFrom(Transform root, Transform t)
        {
            var path = new List<int>();
            for (; t != null && t != root; t = t.parent) path.Insert(0, t.GetSiblingIndex());
            return t == root ? path : null;
        }
        static Transform Follow(Transform root, List<int> path)
        {
            if (path == null) return null;
            foreach (var i in path) { if (root == null || i >= root.childCount) return null; root = root.GetChild(i); }
            return root;
        }

        // Show clones the template as "Dropdown List" next to it, with one "Item i: text" toggle per
        // option (the template's item stays inactive); choosing an item sets value and hides the list.
        public void Show()
        {
            if (!IsActive() || !IsInteractable() || m_Dropdown != null || m_Template == null) return;
            var tmpl = m_Template.transform;
            Toggle tmplItem = null;
            if (m_ItemText != null && m_ItemText.transform.IsChildOf(tmpl)) tmplItem = m_ItemText.GetComponentInParent<Toggle>();
            if (tmplItem == null) tmplItem = m_Template.GetComponentInChildren<Toggle>(true);
            if (tmplItem == null || !tmplItem.transform.IsChildOf(tmpl) || tmplItem.transform == tmpl)
            {
                Debug.LogError("The dropdown template is not valid. The template must have a child GameObject with a Toggle component serving as the item.", m_Template);
                return;
            }
            var itemPath = PathFrom(tmpl, tmplItem.transform);
            var textPath = m_ItemText != null ? PathFrom(tmplItem.transform, m_ItemText.transform) : null;
            var imagePath = m_ItemImage != null ? PathFrom(tmplItem.transform, m_ItemImage.transform) : null;

            // Unity also adds a full-screen blocker that closes the list on an outside click,
            // gives the list its own sorting canvas, sizes and places it to fit the items, and
            // fades it in; this stub only clones and fills the template.
            m_Dropdown = Instantiate(m_Template.gameObject, tmpl.parent, false);
            m_Dropdown.name = "Dropdown List";
            m_Dropdown.SetActive(true);
            var item = Follow(m_Dropdown.transform, itemPath);
            var list = m_Dropdown;
            for (int i = 0; i < options.Count; i++)
            {
                var data = options[i];
                var go = Instantiate(item.gameObject, item.parent, false);
                go.name = "Item " + i + (data.text != null ? ": " + data.text : "");
                go.SetActive(true);
                var t = Follow(go.transform, textPath)?.GetComponent<Text>();
                if (t != null) t.text = data.text;
                var img = Follow(go.transform, imagePath)?.GetComponent<Image>();
                if (img != null) { img.sprite = data.image; img.enabled = img.sprite != null; }
                var toggle = go.GetComponent<Toggle>();
                toggle.onValueChanged.RemoveAllListeners();
                toggle.isOn = i == m_Value;
                int index = i;
                toggle.onValueChanged.AddListener(x => OnSelectItem(toggle, index, list));
            }
            item.gameObject.SetActive(false);
        }

        void OnSelectItem(Toggle toggle, int index, GameObject list)
        {
            if (list != m_Dropdown) return;
            if (!toggle.isOn) toggle.isOn = true;
            value = index;
            Hide();
        }

        public void Hide()
        {
            // The list is destroyed at once here, unlike Unity, which fades it out and destroys it
            // after a short delay.
            if (m_Dropdown != null) { Destroy(m_Dropdown); m_Dropdown = null; }
            if (IsActive()) Select();
        }
    }
}
