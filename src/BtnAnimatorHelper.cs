/*
 * Gives a UI button or toggle a press animation, a click sound, an up or down sprite and two
 * groups of objects switched by its state. Start takes the Image and Animator from the parent
 * object and the AudioSource, Button and Toggle from this object, then hooks whichever of Button
 * and Toggle exist. Both handlers run CommonDo first and then set the sprite and the two object
 * groups.
 */
using Whales.Game.Systems;
using UnityEngine;
using UnityEngine.UI;

public class BtnAnimatorHelper : MonoBehaviour
{

    public Sprite m_Up;
    public Sprite m_Down;
    private Image m_Show;
    /// <summary>
    /// Button-mode state, flipped before it is used: from the default true, the first click shows
    /// m_Down, hides m_ObjClose and shows m_ObjOpen.
    /// </summary>
    public bool m_IsBtn = true;

    public GameObject[] m_ObjClose;
    public GameObject[] m_ObjOpen;
    private AudioSource m_Audio;
    private Animator m_BtnAni;
    private Button m_BtnDo;
    private Toggle m_Toggle;
    private void Start()
    {
        // The object needs a parent or this throws; the sprite and the animation act on that
        // parent.
        m_Show = this.gameObject.transform.parent.gameObject.GetComponent<Image>();
        m_BtnAni = this.gameObject.transform.parent.gameObject.GetComponent<Animator>();
        m_Audio = this.gameObject.GetComponent<AudioSource>();
        m_BtnDo = this.gameObject.GetComponent<Button>();
        m_Toggle = this.gameObject.GetComponent<Toggle>();
        if (m_BtnDo != null)
        {
            m_BtnDo.onClick.AddListener(() => 
            {
                BtnDo();
            });
        }
        if (m_Toggle != null)
        {
            m_Toggle.onValueChanged.AddListener( (bool m) =>
            {
                ToggleDO(m);
            });
        }
    }
    
    private void BtnDo()
    {
        CommonDo();
        m_IsBtn = !m_IsBtn;
        if (m_Show != null && m_Up != null && m_Down != null)
        {
            if (m_IsBtn)
            {
                m_Show.sprite = m_Up;
            }
            else
            {
                m_Show.sprite = m_Down;
            }
        }
        if (m_ObjClose != null)
        {
            foreach (var temp in m_ObjClose)
            {
                temp.gameObject.SetActive(m_IsBtn);
            }
        }
        if (m_ObjOpen != null)
        {
            foreach (var temp in m_ObjOpen)
            {
                temp.gameObject.SetActive(!m_IsBtn);
            }
        }
    }
    
    /// <summary>
    /// The toggle's value is used directly and m_IsBtn is left alone: isOn true shows m_Up, hides
    /// m_ObjClose and shows m_ObjOpen.
    /// </summary>
    private void ToggleDO(bool m_IsShow)
    {
        CommonDo();
        if (m_Show != null && m_Up != null && m_Down != null)
        {
            if (m_IsShow)
            {
                m_Show.sprite = m_Up;
            }
            else
            {
                m_Show.sprite = m_Down;
            }
        }
        if (m_ObjClose != null)
        {
            foreach (var temp in m_ObjClose)
            {
                temp.gameObject.SetActive(!m_IsShow);
            }
        }
        if (m_ObjOpen != null)
        {
            foreach (var temp in m_ObjOpen)
            {
                temp.gameObject.SetActive(m_IsShow);
            }
        }
    }
    //通用的一次性的东西放这里
    private void CommonDo()
    {
        if (m_BtnAni != null)
        {
            // The parent's Animator needs a state named Pressed.
            m_BtnAni.Play("Pressed");
        }
        if (m_Audio != null)
        {
            m_Audio.Play();
        }
    }
    private void OnDisable()
    {
        if (m_BtnAni)
        {
            // Rebind resets the Animator to its default state, so a re-enabled button does not
            // resume partway through Pressed.
            m_BtnAni.Rebind();
        }
    }
}
