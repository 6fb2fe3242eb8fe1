/*
 * Makes a set of objects act as a single-choice button group. Start gathers one BtnChangeShow per
 * child of this object when m_IsUseForeach is set, otherwise one per entry of m_AllObj. When one
 * is clicked, Show sets every entry to its unchecked look and then the clicked one to its shown
 * look. Each BtnChangeShow reads m_IsUseImageColor to choose between a sprite swap and an alpha
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnChangeManager : MonoBehaviour
{
    public bool m_IsUseForeach;//是否使用父物体的所有子物体
    public bool m_IsUseImageColor; //使用改色还是使用图片
    public GameObject[] m_AllObj;//改变的物体
    private BtnChangeShow[] m_AllBtn;
    public Sprite m_ImageShow;//显示时候的图片
    public Sprite m_ImageUnchecked;//隐藏时候的图片
    private void Start()
    {
        if (m_IsUseForeach)
        {
            m_AllBtn = new BtnChangeShow[transform.childCount];
            for (int i = 0; i < transform.childCount; i++)
            {
                m_AllBtn[i] = InitValue(transform.GetChild(i).gameObject);
            }
        }
        else
        {
            m_AllBtn = new BtnChangeShow[m_AllObj.Length];
            for (int i = 0; i < m_AllObj.Length; i++)
            {
                m_AllBtn[i] = InitValue(m_AllObj[i].gameObject);
            }
        }
    }
    private BtnChangeShow InitValue(GameObject _Obj)
    {
        // Only a freshly added component is linked to this manager and given the sprites; an
        // object that already carries BtnChangeShow keeps whatever it had.
        if (_Obj.GetComponent<BtnChangeShow>() == null)
        {
            BtnChangeShow btnChangeShow= _Obj.AddComponent<BtnChangeShow>();
            btnChangeShow.m_BtnChangeManager = this;
            if (m_ImageShow != null && m_ImageUnchecked != null)
            {
                btnChangeShow.m_ImageShow = m_ImageShow;
                btnChangeShow.m_ImageUnchecked = m_ImageUnchecked;

            }
        }
        return _Obj.GetComponent<BtnChangeShow>();
    }
    public void Show(BtnChangeShow _BtnChangeShow)
    {
        AllImageUnchecked();
        _BtnChangeShow.Show(true);
    }
    public void AllImageUnchecked()
    {
        for (int i = 0; i < m_AllBtn.Length; i++)
        {
            m_AllBtn[i].Show(false);
        }
    }
}
