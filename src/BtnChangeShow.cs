/*
 * One entry of a BtnChangeManager group: a click on its Button asks the manager to select it, and
 * Show switches its Image between the checked and unchecked looks.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnChangeShow : MonoBehaviour
{
    private Button m_Btn;
    private Image m_Image;
    public Sprite m_ImageShow;//显示时候的图片
    public Sprite m_ImageUnchecked;//隐藏时候的图片
    public  BtnChangeManager m_BtnChangeManager;
    private void Start()
    {
        m_Btn = GetComponent<Button>();
        m_Image = GetComponent<Image>();
        m_Btn.onClick.AddListener(ChangeImageToShow);
    
    }
    private void ChangeImageToShow()
    {
        // Without a manager, a click does nothing.
        if(m_BtnChangeManager != null)
            m_BtnChangeManager.Show(this);
    }
    /// <summary>
    /// 以ImageShow或者ImagleUnchecked显示按钮
    /// </summary>
    /// <param name="_IsShow">True显示ImageShow按钮。false显示ImageUnchecked按钮</param>
    public void Show(bool _IsShow)
    {
        // The sprite swap applies only when both sprites are set and the manager is not in color
        // mode.
        if (m_ImageShow!=null &&m_ImageUnchecked != null&&!m_BtnChangeManager.m_IsUseImageColor)
        {
            if (_IsShow)
                m_Image.sprite = m_ImageShow;
            else
                m_Image.sprite = m_ImageUnchecked;
        }
        // Color mode keeps the tint white and changes only alpha: fully opaque when shown, 0.3
        // when unchecked.
        if (m_BtnChangeManager!=null&& m_BtnChangeManager.m_IsUseImageColor)
        {
            if (_IsShow)
                m_Image.color = new Color(1, 1, 1, 1);
            else
                m_Image.color = new Color(1, 1, 1, 0.3f);
        }
    }
}
