/*
 * Runs a rotating carousel of pages: m_BookData holds page objects, each with an AudioSource and a
 * child named Text, and m_CountNumber is the shown index. A left or right swipe, or the test keys,
 * hides every page and sets m_IsTurn so XuanZhuan turns m_BtnParent by m_DuShu degrees; one second
 * later GetString steps the index with wraparound, shows the page, highlights the matching button
 * and starts its audio half a second after that. Swipes are accepted only while m_IsTurn is 0. A
 * sound panel switches voice and effect audio by enabling or disabling AudioSources.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class jingjixue_ar_p1_haochu : BaseFingerHelper
{
    public string[] m_StringData;

    public GameObject[] m_BookData;

    public AudioSource[] m_Audio;

    private int m_CountNumber;

    /// <summary>
    /// Static, so other scripts can read the Text child of the page last shown; InitPlay,
    /// PlyAniById and GetString set it.
    /// </summary>
    public static GameObject m_ShowObj;//当前yu音频播放的物体

    public static GameObject m_LastShowObj;

    public GameObject m_BtnParent;

    private Quaternion myrotate;

    /// <summary>
    /// 0 when idle, 1 or 2 while XuanZhuan turns m_BtnParent one way or the other; MyFingerDo
    /// ignores swipes unless it is 0.
    /// </summary>
    private int m_IsTurn;

    public GameObject[] m_PanelCtrl;

    public GameObject[] m_SoundCtrl;

	public GameObject m_SoundPanel;

	public Sprite m_SoundOpenImage;
	public Sprite m_SoundCloseImage;

	public Animator m_Kuang;

    /// <summary>
    /// Degrees of one carousel step; XuanZhuan stops once the parent is within 2 degrees of the
    /// baseline turned by this amount.
    /// </summary>
    public float m_DuShu = 120;

    void Awake()
    {
        // The coroutine started here runs on this component, so the StopAllCoroutines calls in
        // InitPlay, LeftPlay, RightPlay and PlyAniById end it too.
        StartCoroutine(AutoRotationHelper.LeftAndRight());
    }

    void Start()
    {
        Init();
    }

    void Update()
    {
        // Each frame reads gestures and test keys, turns the button children toward the ground
        // point, then advances any rotation in progress.
        MyFingerDo();
        Test();
        LookAt(m_BtnParent);
        XuanZhuan(m_BtnParent);
    }


    private void Test()
    {
        TestHelper.InputASDo(() => { LeftPlay(); }, () => { RightPlay(); });
    }

    #region 手势操作
    public override void Init()
    {
        // InitPlay runs before InitData and reads m_CountNumber, which is 0 on first start either
        // way; InitBtn must run before any swipe, because GetString highlights m_Child by page
        // index.
        base.Init();
        InitPlay();
        InitData();
        InitBtn(m_BtnParent);
        InitSound();
    }


    /// <summary>
    /// Buttons in the child order of m_BtnParent; index i must match page i in m_BookData and
    /// m_StringData.
    /// </summary>
    private System.Collections.Generic.List<Button> m_Child = new System.Collections.Generic.List<Button>();

    void InitBtn(GameObject n_BtnParent)
    {
        // Each direct child of m_BtnParent must carry a Button, and the first one is highlighted
        // at start.
        foreach (Transform n_Child in m_BtnParent.transform)
        {
            m_Child.Add(n_Child.transform.gameObject.GetComponent<Button>());
        }
        ShowBtn(m_Child[0].gameObject);
    }

    void BtnDo(int m_Int)
    {
        ShowBtn(m_Child[m_Int].gameObject);
        // The callback handed to SoundHelper.PlaySoudDo switches to page m_Int through PlyAniById.
        StartCoroutine(SoundHelper.PlaySoudDo(null, () => { PlyAniById(m_Int); }));
    }

    void InitToggle(GameObject n_BtnParent)
    {
        foreach (Transform n_Child in m_BtnParent.transform)
        {
            n_Child.transform.gameObject.GetComponent<Toggle>().isOn = false;
        }
    }

    void InitPlay()
    {
        // Stops pending delayed actions, silences and hides every page, then shows the current
        // page and starts its audio after 0.5 seconds.
        StopAllCoroutines();
        foreach (GameObject n_Book in m_BookData)
        {
            n_Book.GetComponent<AudioSource>().Stop();
            n_Book.gameObject.SetActive(false);
        }
        if (m_BookData != null)
        {
            m_BookData[m_CountNumber].gameObject.SetActive(true);
            m_ShowObj = m_BookData[m_CountNumber].transform.Find("Text").gameObject;
            PlayText(m_StringData[m_CountNumber]);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
            {
                m_BookData[m_CountNumber].gameObject.GetComponent<AudioSource>().Play();
            }));
        }
    }

    void InitData()
    {
        // The current rotation becomes the baseline for the first carousel step.
        myrotate = m_BtnParent.transform.rotation;//myroate控制的是d对象
        m_CountNumber = 0;
    }

    /// <summary>
    /// 手指操作重载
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

    public override void DoOnce(Action m_Do)
    {
        base.DoOnce(m_Do);
    }

    //手指移动操作
    private void MyFingerDo()
    {
        // Only the left and right callbacks act, and only when no rotation is running; the other
        // five are empty.
        FingerDo(() =>
        {
            if (m_IsTurn == 0)
            {
                DoOnce(LeftPlay);
            }
            },
            () =>
            {
                if (m_IsTurn == 0)
                {
                    DoOnce(RightPlay);
                }
            },
            () =>
            {

            },
            () =>
            {

            },
            () =>
             {

             },
             () =>
             {

             },
             () =>
             {

             });
    }
    #endregion

    //向左旋转转换，正确代码
    private void LeftPlay()
    {
		m_Kuang.Play ("Kuang");
        // StopAllCoroutines cancels any pending page switch or audio start, so the new turn
        // replaces it. m_IsTurn 1 starts the rotation in XuanZhuan, and one second later
        // GetString(1) moves to the next page.
        StopAllCoroutines();
        string n_Data = string.Empty;
        foreach (GameObject n_BookObj in m_BookData)
        {
            n_BookObj.gameObject.SetActive(false);
        }
        if (m_BookData != null)
        {
            m_IsTurn = 1;
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () =>
            {
                n_Data = GetString(1);
                PlayText(n_Data);
            }));
        }
    }

    //向右旋转转换
    private void RightPlay()
    {
		m_Kuang.Play ("Kuang");
        // Mirrors LeftPlay: m_IsTurn 2 turns the other way and GetString(2) moves to the previous
        // page.
        StopAllCoroutines();
        string n_Data = string.Empty;
        foreach (GameObject n_BookObj in m_BookData)
        {
            n_BookObj.gameObject.SetActive(false);
        }
        if (m_BookData != null)
        {
            m_IsTurn = 2;
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () =>
            {
                n_Data = GetString(2);
                PlayText(n_Data);
            }));
        }
    }

    #region 播放动画
    void ShowBtn(GameObject m_Btn)
    {
        foreach (Transform n_Child in m_BtnParent.transform)
        {
            // All buttons go back to white, then the chosen one is tinted (0, 0.8, 1); every child
            // of m_BtnParent needs an Image.
            n_Child.gameObject.GetComponent<Image>().color = new Color(1, 1, 1);
        }
        m_Btn.GetComponent<Image>().color = new Color(0, 0.8f, 1, 1);
    }

    void PlyAniById(int m_IntData)
    {
        // Jumps straight to page m_IntData: everything is stopped and hidden, one second later the
        // page shows, and its audio starts 0.5 seconds after that.
        StopAllCoroutines();
        m_CountNumber = m_IntData;
        foreach (GameObject m_Book in m_BookData)
        {
            m_Book.GetComponent<AudioSource>().Stop();
            m_Book.gameObject.SetActive(false);
        }
        if (m_BookData != null)
        {
            //关闭语音的时候，直接显示
            if (!m_IsOpenSound)
            {
                // m_IsTurn 1 makes XuanZhuan turn the parent one step and blocks swipes until it
                // ends.
                m_IsTurn = 1;
            }
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () =>
            {
                m_BookData[m_IntData].gameObject.SetActive(true);
                m_ShowObj = m_BookData[m_IntData].transform.Find("Text").gameObject;
                PlayText(m_StringData[m_IntData]);
                StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
                {
                    m_BookData[m_IntData].gameObject.GetComponent<AudioSource>().Play();
                }));
            }));

        }
    }

    void LookAt(GameObject m_Parent)
    {
        foreach (Transform n_Child in m_Parent.transform)
        {
            // Vector3.down is used as a world position, the point (0, -1, 0), which each child
            // turns to face every frame.
            n_Child.LookAt(Vector3.down);//朝向地面
        }
    }

    #region 旋转文字、喇叭
    //转动文字的一个位置
    void XuanZhuan(GameObject m_Obj)
    {
        // Turns the object at 80 degrees per second about the world z axis toward the baseline
        // turned by 360 - m_DuShu about z; with the default 120 that is 240, the same as -120, so
        // a step takes about 1.5 seconds. Within 2 degrees the current rotation becomes the new
        // baseline and m_IsTurn returns to 0.
        if (m_IsTurn == 1)
        {
            //第一个位置
            m_Obj.transform.Rotate(-Vector3.forward * Time.deltaTime * 80, Space.World);
            if (Quaternion.Angle(m_Obj.transform.rotation, myrotate * Quaternion.Euler(0, 0, 360 - m_DuShu)) <= 2f)
            {
                myrotate = m_Obj.transform.rotation;
                m_IsTurn = 0;
            }
        }
        else if (m_IsTurn == 2)
        {
            //第三个位置
            m_Obj.transform.Rotate(Vector3.forward * Time.deltaTime * 80, Space.World);
            // Here the target is the baseline turned by -(360 - m_DuShu), which is +120 degrees
            // for the default, matching the positive rotation.
            if (Quaternion.Angle(m_Obj.transform.rotation, myrotate * Quaternion.Euler(0, 0, -(360 - m_DuShu))) <= 2f)
            {
                myrotate = m_Obj.transform.rotation;
                m_IsTurn = 0;
            }
        }
    }
    #endregion 旋转文字、喇叭
    //得到文字内容
    string GetString(int m_Left)
    {
        string n_String = string.Empty;
        if (m_BookData != null)
        {
            // Direction 1 steps forward and 2 steps back, wrapping: with three pages, 2 + 1 = 3
            // wraps to 0 and 0 - 1 wraps to 2. Any other value keeps the index.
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
            // m_StringData and m_Child must be at least as long as m_BookData, since the same
            // index is used in all three.
            m_BookData[m_CountNumber].gameObject.SetActive(true);
            n_String = m_StringData[m_CountNumber];
            m_ShowObj = m_BookData[m_CountNumber].transform.Find("Text").gameObject;

            ShowBtn(m_Child[m_CountNumber].gameObject);
            // The delayed action reads m_CountNumber when it fires, not when it is scheduled.
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
            {
                m_BookData[m_CountNumber].gameObject.GetComponent<AudioSource>().Play();
            }));
        }
        WXLLibs.Debuger.Log("显示的信息为：" + n_String);
        return n_String;
    }

    #endregion//播放动画
    //播放动画
    void PlayAni(GameObject m_Obj, string m_Name)
    {
        // Plays the named state on the Animator of m_Obj, which must have one.
        m_Obj.gameObject.GetComponent<Animator>().Play(m_Name);
    }

    void PlayText(string m_Data)
    {

    }

	#region 相关语音控制
	//音频是否开启
	public static bool m_IsOpenSoundEff = true;
	/// <summary>
	/// Static flags shared by every instance: m_IsOpenSoundEff controls the AudioSource on this
	/// object, m_IsOpenSound those on the pages.
	/// </summary>
	public static bool m_IsOpenSound = true;

	/// <summary>
	/// Tracks the m_PanelCtrl[0] switch; it starts true and each click flips it.
	/// </summary>
	private bool m_SoundIsShow = true;

	/// <summary>
	/// 初始化
	/// </summary>
	void InitSound()
	{
		// Starts with the panel hidden, effects off and voice on, then applies that to the button
		// tints and AudioSources.
		m_SoundPanel.SetActive (false);
		m_IsOpenSoundEff = false;
		m_IsOpenSound = true;
		PershSound ();
		InitSoundBtn ();
	}

	/// <summary>
	/// 音效、语音开关初始化
	/// </summary>
	void InitSoundBtn()
	{
		//开关
		m_PanelCtrl [0].GetComponent<Button>().onClick.AddListener(delegate {
			m_SoundIsShow = !m_SoundIsShow;
			if(m_SoundIsShow)
			{
				WXLLibs.Debuger.Log("Ssssssssssssssssssssss");
				m_PanelCtrl [0].GetComponent<Image>().sprite = m_SoundOpenImage;
				m_IsOpenSound = true;
				PershSound();

				// Turning voice back on replays the current page through BtnDo and replays the
				// Kuang animation.
				BtnDo(m_CountNumber);
				m_Kuang.Play ("Kuang");
			}else
			{
				m_PanelCtrl [0].GetComponent<Image>().sprite = m_SoundCloseImage;
				m_IsOpenSound = false;
				PershSound();
			}
		});
		// m_SoundCtrl entries 0 and 1 set voice on and off, entries 2 and 3 set effects on and
		// off; each click reapplies the state.
		m_SoundCtrl [0].GetComponent<Button>().onClick.AddListener(delegate {
			m_IsOpenSound = true;
			PershSound();
		});
		m_SoundCtrl [1].GetComponent<Button>().onClick.AddListener(delegate {
			m_IsOpenSound = false;
			PershSound();
		});
		m_SoundCtrl [2].GetComponent<Button>().onClick.AddListener(delegate {
			m_IsOpenSoundEff = true;
			PershSound();
		});
		m_SoundCtrl [3].GetComponent<Button>().onClick.AddListener(delegate {
			m_IsOpenSoundEff = false;
			PershSound();
		});
	}

	/// <summary>
	/// 根据当前是否开关音频
	/// </summary>
	void PershSound()
	{
		// The selected option of each pair is drawn fully opaque and the other at 0.3 alpha.
		if (m_IsOpenSoundEff) {
			m_SoundCtrl [2].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			m_SoundCtrl [3].GetComponent<Image> ().color = new Color (1, 1, 1, 0.3f);
		} else {
			m_SoundCtrl [2].GetComponent<Image> ().color = new Color (1, 1, 1, 0.3f);
			m_SoundCtrl [3].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
		if (m_IsOpenSound) {
			m_SoundCtrl [0].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			m_SoundCtrl [1].GetComponent<Image> ().color = new Color (1, 1, 1, 0.3f);
		} else {
			m_SoundCtrl [0].GetComponent<Image> ().color = new Color (1, 1, 1, 0.3f);
			m_SoundCtrl [1].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
		AduioCtrl (gameObject, m_IsOpenSoundEff);
		foreach(GameObject n_Data in m_BookData)
		{
			AduioCtrl (n_Data, m_IsOpenSound);
		}
	}

	/// <summary>
	/// 控制
	/// </summary>
	/// <param name="m_Audio">音效.</param>
	/// <param name="m_IsOpen">是否打开.</param>
	void AduioCtrl(GameObject m_Audio,bool m_IsOpen)
	{
		// The AudioSource is enabled or disabled rather than muted; objects without one are
		// skipped through the bool conversion of UnityEngine.Object.
		if (m_Audio.GetComponent<AudioSource> ()) {
			m_Audio.GetComponent<AudioSource> ().enabled = m_IsOpen;
		}
	}
	#endregion//相关语音控制
}
