/*
 * Drives one AR scene of ellipses. Start runs the inherited setup, hides every object in aniObjs
 * and MoveObj, and one physics step later shows the text panel with its entry animation and audio.
 * SetAvtive shows one ellipse plus MoveObj and re-runs the base start and camera homing. AudioPlay
 * and AudioPause control the panel's audio.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ar-数学-线性方程组
/// </summary>
public class ar_shuxe_xianxingfangchengzu : PhysicalCommon
{
    /// <summary>
    /// 顶部视野
    /// </summary>
    public Animator ShowTextPanel;

    public GameObject[] aniObjs;//3个椭圆


    private AudioSource TestAudio;
    public GameObject MoveObj;//交互物体
    #region 基础行为

    void Start()
    {
        BsaseStart();
        AllClose();

        // The coroutine yields before it uses TestAudio, so SoundIni, called right after, has
        // assigned it by then.
        StartCoroutine(OnShowTextPanelEnter());
        SoundIni();
        CloseMoveObj();
    }

    private void SoundIni()
    {
        // The AudioSource must sit on ShowTextPanel's parent, the same parent that
        // ShowTextPanelEnter activates.
        TestAudio = ShowTextPanel.transform.parent.GetComponent<AudioSource>();
        Debug.Log("213-" + TestAudio.name);
    }

    // Update is called once per frame
    void Update()
    {
        BsaseUpdate();
    }
    #endregion
    public override void BaseState()
    {
        base.BaseState();
    }

    public override void BtnDo(GameObject obj)
    {
        base.BtnDo(obj);
        switch (obj.name)
        {
            case "btn_3":
                print("12321");
                ChangeModel(false);
                break;
        }
    }

    public void CeLiangOpen()
    {
        BaseState();
    }

    public void OpenMoveObj()
    {
        MoveObj.SetActive(true);
    }

    public void CloseMoveObj()
    {
        MoveObj.SetActive(false);
    }

    IEnumerator OnShowTextPanelEnter()
    {
        yield return new WaitForFixedUpdate();
        ShowTextPanelEnter();
    }

    /// <summary>
    /// 设置对应的椭圆激活
    /// </summary>
    public void SetAvtive(int index)
    {
        OpenMoveObj();//开启tan

        for (int i = 0; i < aniObjs.Length; i++)
        {
            // Any index outside 0 to Length-1, such as -1, hides every ellipse.
            if (i != index)
            {
                aniObjs[i].SetActive(false);
            }
            else {
                aniObjs[i].SetActive(true);
            }
        }
        //回调重置方向
        BsaseStart();//重置方向
        LookObjHelper.CameraHoming();
    }

    /// <summary>
    /// 全部关闭所有ani.parent.false
    /// </summary>
    public void AllClose()
    {
        for (int i = 0; i < aniObjs.Length; i++)
        {
            aniObjs[i].SetActive(false);
        }
    }

    /// <summary>
    /// 停止当前声音
    /// </summary>
    public void AudioPause()
    {
        TestAudio.Stop();
    }
    /// <summary>
    /// 开始声音关闭tap
    /// </summary>
    public void AudioPlay()
    {
        TestAudio.Play();
        // Starting playback also hides MoveObj, which SetAvtive had shown.
        CloseMoveObj();
    }

    #region 广泛应用模块

    /// <summary>
    /// 对-退出按钮进行响应~
    /// </summary>
    public void OnExitCommon()
    {
        ShowTextPanel.Play("main_menu_showtxt_out");
    }

    private void ShowTextPanelEnter()
    {
        // The parent is activated first so its animator and audio source are active before they
        // are played.
        ShowTextPanel.transform.parent.gameObject.SetActive(true);
        ShowTextPanel.Play("main_menu_showtxt_in");

            TestAudio.Play();
    }

    #endregion


}
