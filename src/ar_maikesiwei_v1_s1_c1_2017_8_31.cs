/*
 * Runs a scene where, after the first new button is pressed, clicking an object named
 * "LightSwitch" toggles a switch animation, a cylinder and light animation, and a timed particle
 * sequence. Start wires every button. Update checks the click gate m_YanShiCanDo through
 * BoxCollider and repeats the m_Lizi burst while that is enabled. In the YanShi state only, the
 * back button closes the result view, turns the gate off and resets the scene through CyliderOpen.
 * m_SwitchButtonIsOpen and m_Flog are toggles shared between the click handlers and the reset
 * paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_maikesiwei_v1_s1_c1_2017_8_31 : WL001Base
{



    public Button [] m_New4Btn;

    public Button m_NewBack;

    public Animator m_SwitchButton;
    public Animator Cylider;
    public Animator m_Light;

    private Boolean m_SwitchButtonIsOpen = false;
    public GameObject[] m_LiZi;

    public Animator m_ResultObj;

    public GameObject[] m_YanShiShow;

    public GameObject[] m_ShowResulBtn;

    public ParticleSystem m_Lizi;

    private float m_PassTime = 0;

    private Boolean m_LiZiCanShow = false;

    public GameObject m_ResultLiziShow;

    public Button m_BtnShowResult;

    public Button m_ResultPlay;



    public Animator m_YanShiResultAni;
    public GameObject m_LiZiResult;

    private Boolean m_YanShiCanDo = false;


    void InitResultPlayBtn()
    {

        // Playing "New State" and then calling Update(0) moves the animator to that state at once,
        // so the next Play of "TongShow" starts from its beginning even when it was already
        // running. Every child of m_LiZiResult must carry a ParticleSystem, which Simulate(0)
        // restarts at time zero.
        m_ResultPlay.onClick.AddListener(() =>
        {
            m_YanShiResultAni.Play("New State");
            m_YanShiResultAni.Update(0);


            m_YanShiResultAni.Play("TongShow");
            m_LiZiResult.gameObject.SetActive(true);

            foreach (Transform child in m_LiZiResult.transform)
            {
                child.gameObject.GetComponent<ParticleSystem>().Simulate(0);
            }
        });
    }

    void SetResultLiZiShow()
    {
    }

    public void NewBtn3DDo()
    {
        // Only button 0 does anything: it opens the switch click gate and homes the camera.
        // Buttons 1 to 3 get empty listeners.
        m_New4Btn[0].onClick.AddListener(() =>
        {
            SetYanShiCanDo(true);
            LookObjHelper.CameraHoming();
        });

        m_New4Btn[1].onClick.AddListener(() =>
        {

        });

        m_New4Btn[2].onClick.AddListener(() =>
        {

        });

        m_New4Btn[3].onClick.AddListener(() =>
        {

        });
    }

    void NewBackDo()
    {
        m_NewBack.onClick.AddListener(() =>
        {
            switch (WL001Base.GetState())
            {
                case WL001Base.State.YanShi:
                    print("sssssssssss");
                    ShowResultClose();
                    SetYanShiCanDo(false);
                    SetYanShiResultShow(false);
                    ReshBtn();
                    LookObjHelper.CameraHoming();
                    CyliderOpen();
                    break;
                case WL001Base.State.GaiNian:
                    break;
                case WL001Base.State.FenXi:
                    break;
                case WL001Base.State.YingYong:
                    break;
                default:
                    break;
            }
        });
    }

    void InitNewBtn()
    {
        NewBtn3DDo();
        NewBackDo();
    }

    void BoxCollider()
    {
        if (m_YanShiCanDo)
        {
            BoxBtnHelper.BoxBtnDo(m => {
                if (m.name == "LightSwitch")
                {
                    FangBao(BoxDo, 1);
                }
            });
        }
    }

    /// <summary>
    /// Each call flips m_SwitchButtonIsOpen: starting from false, the first click runs CyliderStert
    /// and the second runs CyliderOpen and resets.
    /// </summary>
    void BoxDo()
    {
       
        Debug.Log("点击开关成功");
        m_SwitchButtonIsOpen = !m_SwitchButtonIsOpen;
        if (m_SwitchButtonIsOpen)
        {
            CyliderStert();
        }
        else
        {
            CyliderOpen();
        }
    }
    void SetYanShiCanDo(Boolean _CanDo)
    {
        m_YanShiCanDo = _CanDo;
    }

    /// <summary>
    /// Restarts the three animators and shows every m_LiZi object. After 6.5 seconds the result
    /// animation plays and the children of m_LiZi[2] appear one by one, so m_LiZi needs at least
    /// three entries.
    /// </summary>
    void CyliderStert()
    {
        AnimatorHelper.RefreshPlayAnimator(m_SwitchButton, "MaiKeOpen");
        AnimatorHelper.RefreshPlayAnimator(Cylider, "Tong");
        AnimatorHelper.RefreshPlayAnimator(m_Light, "MainAnimator");

        foreach (GameObject o in m_LiZi)
        {
            o.SetActive(true);
        }

        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(6.5f, () =>
        {
            AnimatorHelper.RefreshPlayAnimator(m_ResultObj, "Result");
            StartCoroutine(LiZiFx(m_LiZi[2]));
        }));
    }
    void CyliderOpen()
    {
        m_SwitchButtonIsOpen = false;
        AnimatorHelper.RefreshPlayAnimator(m_SwitchButton, "MaiKeClose");
        AnimatorHelper.InitAni(Cylider);
        AnimatorHelper.InitAni(m_Light);
        AnimatorHelper.InitAni(m_ResultObj);

        foreach (GameObject o in m_LiZi)
        {
            o.SetActive(false);
        }

        // Children switched on by LiZiFx keep their own active flag when their parent is hidden,
        // so they are turned off one by one here.
        for (int i = 0; i < m_LiZi[2].transform.childCount; i++)
        {
            m_LiZi[2].transform.GetChild(i).gameObject.SetActive(false);
        }

        // Cancels the pending 6.5 second callback and any running LiZiFx so nothing reappears
        // after the reset. It must come before the 1 second wait below, which would otherwise be
        // cancelled too.
        StopAllCoroutines();

        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
        {
            SetFangBao(false);
        }));
    }

    /// <summary>
    /// Activates one child per second, in order; with four children the last appears 3 seconds
    /// after the first.
    /// </summary>
    IEnumerator LiZiFx(GameObject _Obj)
    {

        for (int i = 0; i < _Obj.transform.childCount; i++)
        {
            _Obj.transform.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(1);
        }
    }
    void SetLiZiStart()
    {
        m_PassTime = 0;
        m_LiZiCanShow = true;
        m_Lizi.Play();
    }

    void SetLiZiEnd()
    {
        m_LiZiCanShow = false;
    }

    /// <summary>
    /// While m_LiZiCanShow is set, replays m_Lizi each time 2 seconds of frame time add up.
    /// </summary>
    void YanShiResultLiziUpDate()
    {
        if (m_LiZiCanShow)
        {
            m_PassTime += Time.deltaTime;
            if (m_PassTime >= 2)
            {
                m_PassTime = 0;
                m_Lizi.Play();
            }
        }

    }

    void SetYanShiResultShow(Boolean _IsShow)
    {
        foreach (GameObject o in m_YanShiShow)
        {
            o.gameObject.SetActive(_IsShow);
        }

    }

    void ReshBtn()
    {
        foreach (GameObject o in m_ShowResulBtn)
        {
            o.gameObject.GetComponent<BtnAnimatorHelper>().m_IsBtn = true;
        }
    }
    void ShowResult()
    {

        m_BtnShowResult.onClick.AddListener((() =>
        {
            m_Flog = !m_Flog;
            if (m_Flog)
            {
                ShowResultOpen();
            }
            else
            {
                ShowResultClose();
                CyliderOpen();
            }
        }));
    }

    Boolean m_Flog = false;
    public GameObject[] m_ShowResult;

    void ShowResultOpen()
    {
        m_ShowResult[0].gameObject.SetActive(true);
        m_ShowResult[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Clearing m_Flog here keeps the result toggle in step when the back button closes the view,
    /// so the next click on m_BtnShowResult opens it again.
    /// </summary>
    void ShowResultClose()
    {
        m_Flog = false;
        m_ShowResult[0].gameObject.SetActive(false);
        m_ShowResult[1].gameObject.SetActive(true);
    }

    void Start()
    {
        ShowResult();
        LookObjHelper.SetGuiWei(200, 20, 50);
        InitNewBtn();
        Init();
        InitResultPlayBtn();
    }
   
    void Update()
    {
        BoxCollider();
        YanShiResultLiziUpDate();
    }
}
