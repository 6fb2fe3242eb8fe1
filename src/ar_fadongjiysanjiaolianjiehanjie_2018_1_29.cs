/*
 * Runs a motor wiring demo. Each frame BoxDo passes presses on the box button named KaiGuan
 * through m_FangBao.Do, and each accepted press flips m_BtnFLog between Open and Close. Open
 * resets everything, starts the motor spin, shows the current hint object and plays the main clip
 * for the chosen wiring, Y or San. The two toggles pick the wiring and force the switch off, so
 * the next press opens with the new choice.
 */
using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;
using UnityEngine.Events;

/// <summary>
/// 电动机Y-三角形的链接
/// </summary>
public class ar_fadongjiysanjiaolianjiehanjie_2018_1_29 : MonoBehaviour
{
    public Animator m_MainAnimator;

    /// <summary>
    /// True while the switch is on; a toggle sets it back to false after calling Close.
    /// </summary>
    private bool m_BtnFLog = false;

    private FangbaoHelper m_FangBao = new FangbaoHelper();

    public GameObject m_DianLiuBiaoTiShi;

    public Animator m_FaDongJiZhuan;

    public Toggle[] m_QieHuan;

    public State m_State = State.San;
    public enum State
    {
        Mix, Y, San, Max
    }

    #region 框动作
    private void BoxDo()
    {

        BoxBtnHelper.BoxBtnDo((m) =>
        {
            m_FangBao.Do(() =>
            {
                switch (m.name)
                {
                    case "KaiGuan":
                        m_BtnFLog = !m_BtnFLog;
                        if (m_BtnFLog)
                        {
                            Open();
                        }
                        else
                        {
                            Close();
                        }
                        break;
                }
            });
        });
    }
    #endregion

    #region 开关关闭
    private void Open()
    {
        // Close resets the spin to its idle state inside InitFadongjiAni, so it must run before
        // FaDongJiZhuanOpen starts the spin.
        Close();
        FaDongJiZhuanOpen();
        m_DianLiuBiaoTiShi.gameObject.SetActive(true);


        // Only Y and San have a main clip; Mix and Max leave the pose that Close set.
        switch (m_State)
        {
            case State.Y:
                m_MainAnimator.Play("Fadongji_Do");
                break;


            case State.San:
                m_MainAnimator.Play("Fadongji_San");
                break;
        }
    }


    private void Close()
    {
        FaDongJiZhuanClose();
        m_DianLiuBiaoTiShi.gameObject.SetActive(false);


        m_MainAnimator.Play("MainAnimator_FaDongJi");
        // Update(0) applies the reset pose in the same frame instead of waiting for the next
        // Animator update.
        m_MainAnimator.Update(0);
    }
    #endregion

    #region 图片动画状态变化

    #region 三角形动画
    private void SanOpen()
    {

    }

    private void SanClose()
    {

    }

    #endregion

    #region 发动机形动画
    private void FaDongJiZhuanOpen()
    {
        InitFadongjiAni();
        m_FaDongJiZhuan.Play("FaDongJiZuan");


    }

    private void FaDongJiZhuanClose()
    {
        InitFadongjiAni();

    }

    private void InitFadongjiAni()
    {
        m_FaDongJiZhuan.Play("New State");
        m_FaDongJiZhuan.Update(0);
    }

    #endregion

    private void InitToggle()
    {
        // Turning a toggle on closes the circuit and selects a wiring, while turning it off only
        // updates its highlight. m_QieHuan needs at least two entries.
        m_QieHuan[0].onValueChanged.AddListener((m) =>
        {
            UITool.ToggleGaoLiang(m_QieHuan[0]);
            if (m)
            {
                Close();
                m_BtnFLog = false;
                m_State = State.San;
            }
        });
        m_QieHuan[1].onValueChanged.AddListener((m) =>
        {
            UITool.ToggleGaoLiang(m_QieHuan[1]);
            if (m)
            {
                Close();
                m_BtnFLog = false;
                m_State = State.Y;
            }
        });
    }
    #endregion





    // Use this for initialization
    void Start()
    {
        print("电动机Y-三角形的链接启动");
        AutoRotationHelper.Left();
        m_FangBao.m_FangBaoTime = 1;

        InitToggle();

    }

    // Update is called once per frame
    void Update()
    {
        BoxDo();
        // TheUpdate runs after BoxDo every frame, with m_FangBaoTime set to 1 in Start.
        m_FangBao.TheUpdate();
    }
}
