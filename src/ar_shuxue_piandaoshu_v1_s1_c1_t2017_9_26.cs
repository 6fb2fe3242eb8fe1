/*
 * Plays one of two animations chosen by two buttons. Each button resets the Animator to
 * "MainAnimator", picks the matching result panel and surface, and swaps the choice buttons for
 * the back button. It then plays "Pian_1" or "Pian_2" and homes the camera to a preset. The back
 * button restores the starting state through InitData.
 */
using UnityEngine;
using UnityEngine.UI;

///T2017_9_26_偏导数的几何意义
///ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26
public class ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26 : MonoBehaviour {

    public Animator m_MainAnimaotr;
    public GameObject[] m_AllState;
    public Button m_PianBtn1;
    public Button m_PianBtn2;
    public GameObject m_Result1;
    public GameObject m_Result2;
    public GameObject m_XuXianCe;
    public GameObject m_XuXianDi;

    public GameObject[] m_QuMian;
    
    public Button backBtn;

    void Awake()
    {
        Debug.Log("偏导数的几何意义");
        WxlHelper.AutoLeft();
    }

    void Start(){
        SetResult(true);
        InitData();
        m_PianBtn1.onClick.AddListener(Pian1Open);
        m_PianBtn2.onClick.AddListener(Pian2Open);
        backBtn.onClick.AddListener(CLose);
        
    }
    void Pian1Open()
    {
        SetResult(true);
        SetAllStateBtn(false);
        SetShowQuMian(true);
        InitAni();
        m_MainAnimaotr.Play("Pian_1");
        LookObjHelper.SetGuiWei(50f, 0, 27);
        LookObjHelper.CameraHoming();
    }
    void Pian2Open()
    {
        SetResult(false);
        SetAllStateBtn(false);
        SetShowQuMian(false);
        InitAni();
        m_MainAnimaotr.Play("Pian_2");
        LookObjHelper.SetGuiWei(41, 22, 27);
        LookObjHelper.CameraHoming();
    }

    void InitData()
    {
        InitAni();
        SetAllStateBtn(true);
        SetShowQuMian(true);
        LookObjHelper.SetGuiWei(45, 0, 50);
    }

    void InitAni()
    {
        m_MainAnimaotr.Play("MainAnimator");
        // Update(0) applies the MainAnimator state at once, so the Play that follows starts from
        // that reset pose.
        m_MainAnimaotr.Update(0);
    }

    void SetShowQuMian(bool _TheOne)
    {
        m_QuMian[0].gameObject.SetActive(_TheOne);
        m_QuMian[1].gameObject.SetActive(!_TheOne);
    }

    void SetResult(bool _TheOne)
    {
        m_Result2.gameObject.SetActive(!_TheOne);
        m_Result1.gameObject.SetActive(_TheOne);
    }
    void CLose()
    {
        InitData();
    }

    void SetAllStateBtn(bool _Show)
    {
        foreach (GameObject item in m_AllState)
        {
            item.gameObject.SetActive(_Show);
        }
        // The back button's parent is always set opposite to the choice buttons, so only one of
        // the two sets is visible.
        backBtn.transform.parent.gameObject.SetActive(!_Show);
    }
    
    /// <summary>
    /// 第一个问题射进来的放大操作
    /// </summary>
    public void CameraMove()
    {
        // GameObject.Find only finds an active object named CameraFinger; if there is none, null
        // is passed on to the helper.
        WxlHelper.CameraMove(this, GameObject.Find("CameraFinger"), new Vector3(36, 15, 27), 0.5f);
    }

    /// <summary>
    /// 第二个问题射进来的放大操作
    /// </summary>
    public void CameraMove2()
    {
        WxlHelper.CameraMove(this, GameObject.Find("CameraFinger"), new Vector3(15, 50, 27), 0.5f);
    }
}
