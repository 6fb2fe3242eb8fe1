/*
 * Shows pages from m_BookData one at a time. Each page has its own AudioSource and a child named
 * "Text", and m_CountNumber holds the current page index. Swipes, handled through FingerDo and
 * DoOnce, and the A/S test keys move forward or back. They play a "Left" or "Right" animation on
 * m_Animator, and after 1 second GetString wraps the index, shows the page, highlights its button
 * and starts its audio. Four buttons jump straight to a page the same way. A sound panel sets two
 * static flags that enable or disable the page AudioSources and this object's own AudioSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class jingjixue_ar_p4_shengchanzheshengyu : BaseFingerHelper
{
    /// <summary>
    /// Static, so the value is shared by every instance. InitSound resets effects to off and voice
    /// to on.
    /// </summary>
    public static bool m_IsOpenSoundEff=true;//音效开启

    public static bool m_IsOpenSound=true;//声音开启
    #region 变量
    public string[] m_StringData;//显示的文字

    public GameObject[] m_BookData;//设置的页面信息



    public AudioSource[] m_Audio;//音频信息



    /// <summary>
    /// Current page, kept in 0..m_BookData.Length-1 by GetString's wrapping.
    /// </summary>
    private int m_CountNumber=0;//获取当前页面信息

    public GameObject m_Animator;//执行动画的物体对象信息

    /// <summary>
    /// Static. It is reassigned to the current page's "Text" child on each page change.
    /// </summary>
    public static GameObject m_ShowObj;//显示字幕的信息

    public static GameObject m_LastShowObj;//上一个显示字幕的信息

    public GameObject m_BtnParent;

    /// <summary>
    /// Filled in child order by InitBtn. Button i jumps to page i, and GetString highlights
    /// m_Child[m_CountNumber], so there must be at least as many buttons as pages, and InitBtn
    /// itself needs at least four.
    /// </summary>
    private List<Button> m_Child = new List<Button>();//存储按钮的信息
    #endregion

    #region 方法



    #region 基础信息
    private void Awake()
    {
        StartCoroutine(AutoRotationHelper.LeftAndRight());


    }
	// Use this for initialization
	void Start ()
    {
        Debuger.Log("jingjixue_ar_p1_shengchanzheshengyu制作开始");
        Init();

    }

    private void Update()
    {
        MyFingerDo();

        Test();
    }

    private void Test()
    {
        TestHelper.InputASDo(() => { LeftPlay();},()=> { RightPlay();});
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    public override void Init()
    {
        // InitPlay reads m_CountNumber before InitData sets it to 0. On the first run the field
        // initializer has already made it 0, so page 0 is shown.
        base.Init();
        InitPlay();//播放初始化
        InitData();//初始化数据
        InitBtn(m_BtnParent);//初始化按钮
        InitSound();//初始化声音


    }

    private void InitBtn(GameObject n_BtnParent)
    {
        foreach (Transform m_Child1 in m_BtnParent.transform)
        {
            m_Child.Add(m_Child1.gameObject.GetComponent<Button>());
        }

        // The first button starts highlighted to match page 0.
        ShowBtn(m_Child[0].gameObject);

        m_Child[0].onClick.AddListener(() => { BtnDo(0); });
        m_Child[1].onClick.AddListener(() => { BtnDo(1); });
        m_Child[2].onClick.AddListener(() => { BtnDo(2); });
        m_Child[3].onClick.AddListener(() => { BtnDo(3); });

    }

    private void BtnDo(int m_Int)
    {
        ShowBtn(m_Child[m_Int].gameObject);
        // The page jump runs as the callback of SoundHelper.PlaySoudDo, which is given null as its
        // first argument.
        StartCoroutine(SoundHelper.PlaySoudDo(null, () => { PlyAniById(m_Int); }));
    }

    private void InitToggle(GameObject n_BtnParent)
    {
        foreach (Transform m_Child1 in m_BtnParent.transform)
        {
            m_Child1.gameObject.GetComponent<Toggle>().isOn=false;
        }
    }

    private void InitPlay()
    {
        // Cancels any delayed page or audio start left over from earlier navigation.
        StopAllCoroutines();

        //首先全部进行关闭
        foreach (GameObject m_Book in m_BookData)
        {
            // Every page needs an AudioSource, or GetComponent returns null and this line throws.
            m_Book.gameObject.GetComponent<AudioSource>().Stop();

            m_Book.gameObject.SetActive(false);
        }
        //显示指定的物体
        if (m_BookData!=null)
        {
            // Shows page m_CountNumber. Its audio starts 0.5 seconds later, through the coroutine
            // below.
            m_BookData[m_CountNumber].gameObject.SetActive(true);
            //获得显示指定的表述
            m_ShowObj = m_BookData[m_CountNumber].transform.Find("Text").gameObject;
            //播放文字
            PlayText(m_StringData[m_CountNumber]);
            //播放声音
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () => { m_BookData[m_CountNumber].gameObject.GetComponent<AudioSource>().Play(); }));
        }

    }

    /// <summary>
    /// 初始化数据信息
    /// </summary>
    private void InitData()
    {
        m_CountNumber = 0;
    }
    #endregion



    #region 自定义方法

    #region 手势方面
    /// <summary>
    /// 手势交互
    /// </summary>
    /// <param name="m_Left"></param>
    /// <param name="m_Right"></param>
    /// <param name="m_Up"></param>
    /// <param name="m_Down"></param>
    /// <param name="m_Max"></param>
    /// <param name="m_Mix"></param>
    /// <param name="m_End"></param>
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }
    /// <summary>
    /// 手势只执行一次
    /// </summary>
    /// <param name="m_Do"></param>
    public override void DoOnce(Action m_Do)
    {
        base.DoOnce(m_Do);
    }

    private void MyFingerDo()
    {
        // Only left and right swipes are handled. The other five gestures get empty actions.
        FingerDo(() => { DoOnce(LeftPlay); },
            () => { DoOnce(RightPlay); },
            () => { }, () => { }, () => { }, () => { }, () => { });
    }
    #endregion

    /// <summary>
    /// 向左交互
    /// </summary>
    private void LeftPlay()
    {
        // All pages are hidden at once, so none is visible while the 1-second animation plays.
        // Then GetString(1) advances the index and shows the next page.
        StopAllCoroutines();
        string n_Data = string.Empty;

        foreach (GameObject m_Book in m_BookData)
        {
            m_Book.gameObject.SetActive(false);
        }

        if (m_BookData != null)
        {
            PlayAni(m_Animator,"Left");

            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () => {
                n_Data = GetString(1);
                PlayText(n_Data);

            }));
        }
    }

    /// <summary>
    /// 向右交互
    /// </summary>
    private void RightPlay()
    {
        // Mirrors LeftPlay with the "Right" animation and GetString(2), which steps the index
        // back.
        StopAllCoroutines();
        string n_Data = string.Empty;

        foreach (GameObject m_Book in m_BookData)
        {
            m_Book.gameObject.SetActive(false);
        }

        if (m_BookData != null)
        {
            PlayAni(m_Animator, "Right");

            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () => {
                n_Data = GetString(2);
                PlayText(n_Data);

            }));
        }
    }

    /// <summary>
    /// 将选中按钮进行突出
    /// </summary>
    /// <param name="m_Btn"></param>
    private void ShowBtn(GameObject m_Btn)
    {
        foreach (Transform m_Child1 in m_BtnParent.transform)
        {
            m_Child1.gameObject.GetComponent<Image>().color = new Color(1,1,1);
        }

        m_Btn.GetComponent<Image>().color = new Color(0,0.8f,1,1);
    }

    /// <summary>
    /// 播放指定页面
    /// </summary>
    /// <param name="m_IntData"></param>
    private void PlyAniById(int m_IntData)
    {
        // Always plays the "Right" animation, whichever direction the jump goes. The target page
        // appears after 1 second and its audio after 1.5 seconds.
        StopAllCoroutines();
        m_CountNumber = m_IntData;

        foreach (GameObject m_Book in m_BookData)
        {
            m_Book.gameObject.GetComponent<AudioSource>().Stop();
            m_Book.gameObject.SetActive(false);
        }

        if (m_BookData != null)
        {

            PlayAni(m_Animator, "Right");


            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
            {
                m_BookData[m_IntData].gameObject.SetActive(true);

                m_ShowObj = m_BookData[m_IntData].transform.Find("Text").gameObject;
                PlayText(m_StringData[m_IntData]);
                StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () => { m_BookData[m_IntData].gameObject.GetComponent<AudioSource>().Play(); }));

            }));


        }
    }

    /// <summary>
    /// 获取物体的信息
    /// </summary>
    /// <returns></returns>
    private string GetString(int m_Left)
    {
        // Steps the index: m_Left 1 adds one and m_Left 2 subtracts one, with wrapping. With four
        // pages, 3 goes up to 4 and wraps to 0, and 0 goes down to -1 and wraps to 3. Any other
        // value keeps the index and just shows the current page again.
        string m_String = string.Empty;
        if (m_BookData!=null)
        {
            if (m_Left == 1)
            {
                m_CountNumber++;
                if (m_CountNumber >= m_BookData.Count())
                {
                    m_CountNumber = 0;
                }
            }

            else if (m_Left == 2)
            {

                m_CountNumber--;

                if (m_CountNumber < 0)
                {
                    m_CountNumber = m_BookData.Count() - 1;
                }
            }

            m_BookData[m_CountNumber].gameObject.SetActive(true);

            m_String = m_StringData[m_CountNumber];

            //获得显示指定的表述
            m_ShowObj = m_BookData[m_CountNumber].transform.Find("Text").gameObject;

            //将按钮物体的颜色进行变化
            ShowBtn(m_Child[m_CountNumber].gameObject);

            // The lambda reads m_CountNumber when it runs, 0.5 seconds later. A new navigation in
            // between calls StopAllCoroutines first, which cancels this play.
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () => { m_BookData[m_CountNumber].gameObject.GetComponent<AudioSource>().Play(); }));
        }
        Debuger.Log("显示的信息为：" + m_String);
        return m_String;
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    private void PlayAni(GameObject m_Obj,string m_Name)
    {
        // m_Obj must carry an Animator, or GetComponent returns null and Play throws.
        m_Obj.gameObject.GetComponent<Animator>().Play(m_Name);
    }
    /// <summary>
    /// 播放文字
    /// </summary>
    /// <param name="m_Data"></param>
    private void PlayText(string m_Data)
    {

    }
    #endregion

    #region 声音的方法

    public GameObject m_SoundPanel;//控制显示页面

    public GameObject[] m_PanelCtrl;//前端按钮

    public GameObject[] m_SoundCtrl;//控制声音的按钮


    /// <summary>
    /// Tracks the on/off state of the m_PanelCtrl[0] button, starting as on.
    /// </summary>
    bool m_SoundIsShow = true;//声音显示几只

    public Sprite m_SoundOpenImage;

    public Sprite m_SoundCloseImage;

    private void InitSound()
    {
        m_SoundPanel.SetActive(false);
        // Effects start off and voice starts on, whatever the static values were before.
        m_IsOpenSoundEff = false;
        m_IsOpenSound = true;
        PershSound();
        InitSoundBtn();

    }

    private void InitSoundBtn()
    {
        m_PanelCtrl[0].GetComponent<Button>().onClick.AddListener(() =>
        {
            m_SoundIsShow = !m_SoundIsShow;

            // Turning back on restores the open sprite, re-enables page audio and replays the
            // current page through BtnDo, so its narration starts again. Turning off only disables
            // page audio, and the effects flag is left alone.
            if (m_SoundIsShow)
            {
                Debuger.Log("sssssssssss");
                m_PanelCtrl[0].GetComponent<Image>().sprite = m_SoundOpenImage;
                m_IsOpenSound = true;
                PershSound();
                BtnDo(m_CountNumber);
            }
            else
            {
                m_PanelCtrl[0].GetComponent<Image>().sprite = m_SoundCloseImage;
                m_IsOpenSound = false;
                PershSound();
            }

            
        });
        #region 声音控制按钮
        // Buttons 0 and 1 set voice on or off, and buttons 2 and 3 set effects on or off. Each
        // then refreshes the indicators and the audio sources.
        m_SoundCtrl[0].GetComponent<Button>().onClick.AddListener(() =>
        {
            m_IsOpenSound = true;
            PershSound();
        });

        m_SoundCtrl[1].GetComponent<Button>().onClick.AddListener(() =>
        {
            m_IsOpenSound = false;
            PershSound();
        });

        m_SoundCtrl[2].GetComponent<Button>().onClick.AddListener(() =>
        {
            m_IsOpenSoundEff = true;
            PershSound();
        });

        m_SoundCtrl[3].GetComponent<Button>().onClick.AddListener(() =>
        {
            m_IsOpenSoundEff = false;
            PershSound();

        });
        #endregion
    }
    private void PershSound()
    {

        // The chosen option of each pair is drawn at full alpha and the other at 0.3.
        if (m_IsOpenSoundEff)
        {
            m_SoundCtrl[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
            m_SoundCtrl[3].GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
        }
        else
        {
            m_SoundCtrl[2].GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
            m_SoundCtrl[3].GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        //开启声音
        if (m_IsOpenSound)
        {
            m_SoundCtrl[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
            m_SoundCtrl[1].GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);

        }
        else
        {
            m_SoundCtrl[0].GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
            m_SoundCtrl[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        // This object's own AudioSource follows the effects flag, and every page's AudioSource
        // follows the voice flag. A disabled AudioSource component does not play.
        AduioCtrl(gameObject, m_IsOpenSoundEff);
        foreach (GameObject m_Book in m_BookData)
        {
            AduioCtrl(m_Book, m_IsOpenSound);
        }
    }

    private void AduioCtrl(GameObject m_Audio,bool m_IsOpen)
    {
        // Objects without an AudioSource are skipped.
        if (m_Audio.GetComponent<AudioSource>()!=null)
        {
            m_Audio.GetComponent<AudioSource>().enabled = m_IsOpen;
        }
    }
    #endregion

    #endregion
}
