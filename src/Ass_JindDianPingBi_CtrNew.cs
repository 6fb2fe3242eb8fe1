/*
 * Fills in the mode hooks for the demo scene. In the demo mode the view switches to moveCam and
 * MainCtr plays start. When MainCtr's handler raises PlayWithElc, a hint appears and KaiGuan
 * accepts one click. Update then turns KAIGUAN a degree a frame until its x angle drops below 2,
 * restores the main camera and plays skill01 two seconds later. Handler e raises its own
 * PlayWithElc to freeze WoAniOut, show NewLight and run WoAniIn. The other modes and
 * CloseAllWindow hide ObjShow, reset the animators through ini2 and set the look helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static WXLHelper;
using Random = UnityEngine.Random;

/// <summary>
/// 第一节 电容二极管
/// </summary>
public class Ass_JindDianPingBi_CtrNew : Ass_JindDianPingBi_CtrBase
{
    /// <summary>
    /// 动画控制
    /// </summary>
    public Animator longziAni;

   public bool isDebug=false;

    public GameObject[] ObjShow;

    public GameObject KaiGuan;
    public Text dianyuanqidong;
    public GameObject KAIGUAN;

    bool canrotate;

    public GameObject AudioOne;

    public Sprite UnClick;
    public Sprite Click;
    public Image[] mBtnParent;

    public int indexDian=0;
    public bool isElectricty = false;//是否通电

    public GameObject NewLight;

    //出场时候用到
    public Animator WoAniOut;
    public Animator WoAniIn;

    public Ass_JindDianPingBi_EventHandle e;

    public string[] aniNames;

    public Animator MainCtr;
    public Ass_JindDianPingBi_EventHandle MainEvent;
    public GameObject hint;
    public GameObject title;
    bool CanClick = false;

    public GameObject moveCam;
    public override void YanShiDo()
    {
        base.YanShiDo();
        Button();
        title.gameObject.SetActive(false);
        UnMo();
        CLoseOrOpenShowObj(true);
        if (isDebug)
        {
            Debug.Log("点击了演示");
        }
    }
    public override void GaiNianDo()
    {
        base.GaiNianDo();
        CLoseOrOpenShowObj(false);
        title.gameObject.SetActive(false);
        UnMo();
        if (isDebug)
        {
            Debug.Log("点击了概念");
        }
        Reset();
    }
    public override void FenXiDo()
    {
        base.FenXiDo();
        CLoseOrOpenShowObj(false);
        title.gameObject.SetActive(false);
        Debug.Log("点击了分析");
        Reset();
        UnMo();
    }
    public override void YingYongDo()
    {
        base.YingYongDo();
        CLoseOrOpenShowObj(false);
        title.gameObject.SetActive(false);
        if (isDebug)
        {
            Debug.Log("点击了应用");
        }
        Reset();
        UnMo();
    }
    //关闭所有按钮的通知
    protected override void CloseAllWindow()
    {
        // Every mode button and the back button reach this through the base class, so ObjShow, the
        // camera look and the animators are reset and the title shown before a mode's hook hides
        // it again.
        base.CloseAllWindow();
        CLoseOrOpenShowObj(false);
        Debug.Log("点击了返回");
        GuiWei();
        Reset();
        title.gameObject.SetActive(true);
    }
 
    protected override void Awake()
    {
       
        base.Awake();
        // Only moveEvents raises CanClick, and the first click clears it, so later clicks do
        // nothing until that event fires again.
        EventTriggerListener.Get(KaiGuan).onClick = delegate (GameObject m)
        {

            if (CanClick)
            {
                Debug.Log(KaiGuan.name + "被点击了");
                canrotate = true;
                CanClick = false;
            }
        };
    }
    protected override void Start()
    {
        // base.Start wires the buttons and resets the state before the local setup runs.
        base.Start();
        ini();
        ini2();

    }
    void ini()
    {
        OpenLongZi();
        // Paired with the removal in OnDisable.
        e.PlayWithElc += StopAniWoman;
        isElectricty = false;
        aniNames = new string[]{ "run", "atk01", "atk02", "atk03", "skill01", "skill02", "skill03"};
    }
    void CLoseOrOpenShowObj(bool bl)
    {
        if (ObjShow!=null)
        {
            for (int i = 0; i < ObjShow.Length; i++)
            {
                ObjShow[i].SetActive(bl);
            }
        }

    }
    public void StateOne()
    {
        ClosesLongZi();
        GuiWei();
        ChangeSprite(1);
    }
    private void none()
    {

    }
    private void GuiWei()
    {
        LookObjHelper.SetGuiWei(152f, 24f, 40f);
        LookObjHelper.SetCanDo(true);
    }

    private void UnMo()
    {
        LookObjHelper.SetCanDo(false);
    }
    public void OpenLongZi()
    {
      longziAni.Play("longzi");
    }
    public void ClosesLongZi()
    {
        longziAni.Play("longzinomove");
    }
    public void StateTwo()
    {
        ClosesLongZi();
        ChangeSprite(2);
    }

    protected override void Update()
    {
        base.Update();
        if (canrotate)
        {
            dianji();
        }
    }

    void KaiAni()
    {
        // Rotate with no space argument turns about local x by one degree each frame, so the speed
        // follows the frame rate; the turn ends once the reported local x angle falls below 2.
        KAIGUAN.transform.Rotate(Vector3.right);
        if (KAIGUAN.transform.localEulerAngles.x<2)
        {
            canrotate = false;
            dianjideshijian();
        }
        // This starts the clip while turning unless it is already playing.
        AudioSource turnAudio = AudioOne.GetComponent<AudioSource>();
        if (!turnAudio.isPlaying)
            turnAudio.Play();

    }
    void KaiGuanBack()
    {
        // Returns the switch to its starting pose of 45 degrees on x.
        KAIGUAN.transform.localEulerAngles = new Vector3(45, 90, 0);      
    }


    void dianji()
    {
        KaiAni();
    }
    void dianjideshijian()
    {
        m_MainCamera.gameObject.SetActive(true);
        moveCam.SetActive(false);
        MainCtr.Play("New State");
        KaiGuanBack();
        hint.gameObject.SetActive(false);
        // skill1 runs two seconds after the switch settles; the StopAllCoroutines in AddReset
        // cancels it if the user goes back first.
        StartCoroutine(skillStart());
    }
    IEnumerator skillStart()
    {
        yield return new WaitForSeconds(2.0f);
        skill1();
    }

    public void ChangeSprite(int index)//当前是第几位被选中的
    {
        // Only the button at index gets Click; an index outside the array leaves every button
        // unclicked.
        for (int i = 0; i < mBtnParent.Length; i++)
        {
            if (index==i)
            {
                mBtnParent[i].sprite = Click; 
            }
            else
            {
                mBtnParent[i].sprite = UnClick;
            }
        }
    }
    
    public void IsTongDian()
    {
        indexDian++;
        // Odd counts mean powered: the first call turns power on and the second turns it off.
        if (indexDian % 2 == 1)
        {
            isElectricty = true;
            dianyuanqidong.text = "电源启动";
        }
        else
        {
            isElectricty = false;
            dianyuanqidong.text = "电源关闭";
        }
         ChangeSprite(0);
    }

    void skill1()
    {
        NewLight.gameObject.SetActive(false);
        // Rebind resets the animator before skill01 plays, and speed 1 undoes the freeze set by
        // StopAniWoman.
        WoAniOut.Rebind();
        WoAniOut.speed = 1f;
        WoAniOut.Play("skill01");
        WoAniOut.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
    }

    void ini2()
    {
        NewLight.gameObject.SetActive(false);
        WoAniOut.speed = 1f;
        WoAniOut.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        WoAniOut.Play("idle");
        WoAniIn.Play("idle");


        // MainEvent is taken from MainCtr's own object, so the hint and the click gate follow
        // MainCtr's events.
        MainEvent = MainCtr.GetComponent<Ass_JindDianPingBi_EventHandle>();
        MainEvent.PlayWithElc += moveEvents;

    }

    void StartAni()
    {
        MainCtr.Play("start");
        hint.gameObject.SetActive(false);
    }
    void moveEvents()
    {
        hint.gameObject.SetActive(true);
        Debug.Log("events");
        CanClick = true; 
    }
    public void Button()
    {
        CamChange();
        StartAni();
    }
    public override void AddReset()
    {
        // Runs from the base back button after InitScene has cleared the state.
        ReSetButton();
        AudioOne.GetComponent<AudioSource>().Stop();
        // This ends a switch turn and stops the delayed skill1 so neither runs on after going back.
        canrotate = false;
        KaiGuanBack();
        StopAllCoroutines();
    }
/// <summary>
/// 重置
/// </summary>
    void ReSetButton()
    {
        m_MainCamera.gameObject.SetActive(true);
        moveCam.SetActive(false);
        MainCtr.Play("New State");
        hint.gameObject.SetActive(false);
    }
    void CamChange()
    {
        m_MainCamera.gameObject.SetActive(false);
        moveCam.SetActive(true);
    }
    void Reset()
    {
        ini2();
    }
    public void StopAniWoman()
    {
        // Speed 0 freezes WoAniOut on its current frame while WoAniIn plays run.
        WoAniOut.speed = 0f;
        NewLight.gameObject.SetActive(true);
        int temp = Random.Range(0, 6);
        WoAniIn.Play("run");
    }

    private void OnDisable()
    {
        e.PlayWithElc -= StopAniWoman;
    }

}
