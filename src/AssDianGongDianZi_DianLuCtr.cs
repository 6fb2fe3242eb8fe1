/*
 * Works out MOTOR1 and MOTOR2 from the open or closed states of four SB button animators and four
 * KM animators. The states are kept as strings in the DianLu dictionaries and in myDic, reduced to
 * five TongChang flags, and combined as MOTOR1 = OneShang && Two && Four and MOTOR2 = One &&
 * Three. The motor results are written back into the KM entries, animators, Flash objects, the
 * myYou particle system and the result texts, so a second evaluation sees the contactors the first
 * one closed. Awake finds scene objects by name, Start fills the dictionaries before OpenMotor
 * sets the starting state, and delayed coroutines move SB buttons under the yindao guide objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class AssDianGongDianZi_DianLuCtr : MonoBehaviour {
    /// <summary>
    /// Holds "OPEN" or "CLOSE" per SB and KM name; iniAdd creates the entries, OpenMotor and
    /// CloseMotor update only the SB ones, and CheckMark reads them all and rewrites the KM ones.
    /// </summary>
    public Dictionary<string, string> myDic = new Dictionary<string, string>();
    /// <summary>
    /// Each DianLu dictionary maps an animator name to a state string; the branch checks read these
    /// strings, not the animators, so AniTest or MotorCheck2 must write them before a check.
    /// </summary>
    public Dictionary<string, string> DianLuOneShang;
    public Dictionary<string, string> DianLuOne;
    public Dictionary<string, string> DianLuTwo;
    public Dictionary<string, string> DianLuThree;
    public Dictionary<string, string> DianLuFour;
    /// <summary>
    /// Branch flags set by the CheckDianLu methods, CheckHuiLuTwo or CheckBoolForFivePart; every
    /// motor formula in the class reads them.
    /// </summary>
    private bool DianLuOneShangTongChang;
    private bool DianLuOneTongChang;
    private bool DianLuTwoTongChang;
    private bool DianLuThreeTongChang;
    private bool DianLuFourTongChang;
    private bool MOTOR1;
    private bool MOTOR2;
    private Animator KM1;
    private Animator KM2;
    private Animator KM11;
    private Animator KM22;
    private Animator SB1;
    private Animator SB2;
    private Animator SB3;
    private Animator SB4;
    public GameObject Flash1;
    public GameObject Flash2;
    /// <summary>
    /// Running counts used by CheckDianLuOne, Two and Three: +1 for each value ending in "N", -1
    /// for any other value.
    /// </summary>
    private int INDEX;
    private int INDEXTwo;
    private int INDEXThree;
    public string str1 = "接触器1通电，车床启动";
    public string str2 = "M1关闭";
    public string str3 = "油泵关闭";
    public string str4 = "接触器2通电，油泵开启";
    public string str5 = "M1启动";
    public string str6 = "油泵开启";
    public string str7 = "铣刀停止工作";
    public Animator PanelAni;
    public ParticleSystem myYou;
    public AssDianGongDianZi_CameraCtr myCam;
    public Animator threeObj;
    public Text textResult;
    public TextMesh text1;
    public TextMesh text2;
    /// <summary>
    /// Seconds CheckCanFirstYinDao waits before reparenting the SB buttons; SetActive then waits
    /// time_YinDaoOccur more, so with the defaults a guide appears 2 + 1.2 = 3.2 s after SetParent
    /// is called.
    /// </summary>
    public float time_AniOverChangePar = 2;
    public float time_YinDaoOccur = 1.2f;
    GameObject yindao1;
    GameObject yindao2;
    GameObject yindao3;
    GameObject yindao4;
    public GameObject yindao5;
    public bool Sb1Click;
    public bool Sb2Click;
    public bool Sb3Click;
    public bool Sb4Click;
    public bool Sb4Click2;
    public bool Sb3Click2;
    public GameObject Content;
    public GameObject DiDiSheng;
    /// <summary>
    /// Count calls to OpenMotor and CloseMotor; their guide step runs only while the count is below
    /// 1, TiaoGuoYindao sets both to 10 to skip it, and CheckDiDi needs both above 0.
    /// </summary>
    public int indexOpenMotor;
    public int indexCloseMotor;
    public GameObject fuweiUI;
    public int indexyinDao;
    public GameObject Fuwei;
    public GameObject Closed;
    public GameObject shouOne;
    public GameObject shouTwo;
    public GameObject FUWEIISON;
    void Awake()
    {        
        // GameObject.Find only returns active objects, so each named object must be active at
        // Awake; a missing one yields null and GetComponent then throws NullReferenceException.
        KM1 = GameObject.Find("KM1").GetComponent<Animator>();
        KM2 = GameObject.Find("KM2").GetComponent<Animator>();
        KM11 = GameObject.Find("KM11").GetComponent<Animator>();
        KM22 = GameObject.Find("KM22").GetComponent<Animator>();
        SB1 = GameObject.Find("SB1").GetComponent<Animator>();
        SB2 = GameObject.Find("SB2").GetComponent<Animator>();
        SB3 = GameObject.Find("SB3").GetComponent<Animator>();
        SB4 = GameObject.Find("SB4").GetComponent<Animator>();
        // The guides are found here while still active and only hidden later by ini; finding them
        // after that would return null.
        yindao1 = GameObject.Find("yindao1");
        yindao2 = GameObject.Find("yindao2");
        yindao3 = GameObject.Find("yindao3");
        yindao4 = GameObject.Find("yindao4");
        // This replaces whatever yindao5 was given in the Inspector.
        yindao5 = GameObject.Find("yindao5");
    }
    void Start () {
        // iniAdd uses Add, which throws on an existing key, so it must run before OpenMotor writes
        // the SB entries of myDic through the indexer.
        ini();
        iniAdd();
        OpenMotor();
    }
    void ini()
    {
        MOTOR1 = false;
        MOTOR2 = false;
        DianLuOneShangTongChang = false;
        DianLuOneTongChang = false;
        DianLuTwoTongChang = false;
        DianLuThreeTongChang = false;
        DianLuFourTongChang = false;
        DianLuOneShang = new Dictionary<string, string>();
        DianLuOne = new Dictionary<string, string>();
        DianLuTwo = new Dictionary<string, string>();
        DianLuThree = new Dictionary<string, string>();
        DianLuFour = new Dictionary<string, string>();        
        INDEX = 0;
        // Starting entries; OpenMotor overwrites them right away with the same values.
        DianLuOneShang.Add("SB1", "SB1CLOSE");
        DianLuOne.Add("SB3", "SB3CLOSE");
        DianLuOne.Add("KM1", "KM1OPEN");
        DianLuTwo.Add("SB2", "SB2OPEN");
        DianLuTwo.Add("KM11", "KM1OPEN");
        DianLuThree.Add("SB4", "SB4OPEN");
        DianLuThree.Add("KM2", "KM2OPEN");
        DianLuFour.Add("KM22", "KM2OPEN");
        indexOpenMotor = 0;
        indexCloseMotor = 0;
        // The particle system starts hidden and paused; AniCheck and MotorCheck turn it on only
        // when MOTOR2 is true.
        myYou.gameObject.SetActive(false);
        myYou.Pause();
        yindao1.SetActive(false);
        yindao2.SetActive(false);
        yindao3.SetActive(false);
        yindao4.SetActive(false);
        yindao5.SetActive(true);
    }

    public void CheckDiDi()
    {
        // The sound plays only after both OpenMotor and CloseMotor have run at least once and at
        // least one motor is off.
        if (indexOpenMotor > 0&&indexCloseMotor>0)
        {
            if (!MOTOR1 || !MOTOR2)
            {
                // Unity's bool conversion skips this when DiDiSheng is unassigned or destroyed.
                if (DiDiSheng)
                {
                    DiDiSheng.SetActive(true);
                    DiDiSheng.GetComponent<AudioSource>().Play();
                }
            }
        }      
    }
    /// <summary>
    /// 关闭windows面板
    /// </summary>
    public void ClosePanel()
    {
        // Plays the close animation, moves the panel away after 1 s and resets threeObj with
        // Rebind; the MOTOR values computed below are overwritten at once by the AniTest run that
        // playAniCheck starts, before AniCheck reads them.
        PanelAni.Play("panelclose");
        StartCoroutine(closewindows());
        threeObj.Rebind();      
        MOTOR1 = DianLuOneShangTongChang && DianLuTwoTongChang && DianLuFourTongChang;
        MOTOR2 = DianLuOneTongChang && DianLuThreeTongChang;
        print("MOTOR1=" + MOTOR1);
        print("MOTOR2=" + MOTOR2);
        StartCoroutine(playAniCheck());
    }
    IEnumerator closewindows()
    {
        yield return new WaitForSeconds(1f);
        // The panel stays active and is placed far off to the side at x = 50000; OpenPanel brings
        // it back to the origin.
        PanelAni.transform.localPosition = new Vector3(50000, 0,0);
    }
    /// <summary>
    /// 显示windows面板
    /// </summary>
    public void OpenPanel()
    {
        PanelAni.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// Restores the starting layout: SB1 and SB3 closed, SB2 and SB4 open, all four KM open, both
    /// Flash objects off and both motors false, without running a check.
    /// </summary>
    public void OpenMotor()
    {
        DianLuOneShang["SB1"] = "SB1CLOSE";
        myDic["SB1"] = "CLOSE";
        SB1.SetBool("sb1open", false);
        SB1.SetBool("sb1close", true);
        DianLuOne["SB3"] = "SB3CLOSE";
        myDic["SB3"] = "CLOSE";
        DianLuOne["KM1"] = "KM1OPEN";
        SB3.SetBool("sb1open", false);
        SB3.SetBool("sb1close", true);
        DianLuTwo["SB2"] = "SB2OPEN";
        myDic["SB2"] = "OPEN";
        DianLuTwo["KM11"] = "KM1OPEN";
        SB2.SetBool("sb2close", false);
        SB2.SetBool("sb2open", true);
        DianLuThree["SB4"] = "SB4OPEN";
        myDic["SB4"] = "OPEN";
        DianLuThree["KM2"] = "KM2OPEN";
        SB4.SetBool("sb2close", false);
        SB4.SetBool("sb2open", true);
        KM1.Play("KM1OPEN");
        // All four KM animators share the state names KM1OPEN and KM1CLOSE, which AniTest compares
        // against.
        KM2.Play("KM1OPEN");
        KM22.Play("KM1OPEN");
        KM11.Play("KM1OPEN");
        // CheckDianLuFour only counts "KM1CLOSE" as conducting, so "KM2OPEN" reads as open.
        DianLuFour["KM22"] = "KM2OPEN";
        Flash1.SetActive(false);
        Flash2.SetActive(false);
        MOTOR1 = false;
        MOTOR2 = false;
        // Only on the first call: shows guide yindao4 and moves SB4 under it.
        if (indexOpenMotor<1)
        {
            Sb4Click2 = true;
            yindao4.SetActive(true);
            SB4.gameObject.transform.SetParent(yindao4.transform);
        }     
        indexOpenMotor++;
        yindao5.SetActive(false);
    }
    /// <summary>
    /// Moves Fuwei and Closed to sibling indices 4 and 6, which changes their UI draw order, and
    /// swaps shouOne for shouTwo.
    /// </summary>
    public void test()
    {
        Fuwei.transform.SetSiblingIndex(4);
        Closed.transform.SetSiblingIndex(6);
        shouOne.SetActive(false);
        shouTwo.SetActive(true);
     
       
    }
    /// <summary>
    /// Puts every SB and KM in the closed state, turns both Flash objects on and sets both motors
    /// true directly instead of evaluating the branches.
    /// </summary>
    public void CloseMotor()
    {    
        DianLuOneShang["SB1"] = "SB1CLOSE";
        myDic["SB1"] = "CLOSE";
        SB1.SetBool("sb1open", false);
        SB1.SetBool("sb1close", true);
        // CheckDianLuOne looks only at the last character, and "E" is not "N", so this value
        // counts as closed.
        DianLuOne["SB3"] = "SB3ClOSE";
        myDic["SB3"] = "CLOSE";
        DianLuOne["KM1"] = "KM1CLOSE";
        SB3.SetBool("sb1open", false);
        SB3.SetBool("sb1close", true);
        DianLuTwo["SB2"] = "SB2CLOSE";
        myDic["SB2"] = "CLOSE";
        DianLuTwo["KM11"] = "KM1CLOSE";
        SB2.SetBool("sb2close", true);
        SB2.SetBool("sb2open", false);
        DianLuThree["SB4"] = "SB4CLOSE";
        myDic["SB4"] = "CLOSE";
        DianLuThree["KM2"] = "KM2CLOSE";
        SB4.SetBool("sb2close", true);
        SB4.SetBool("sb2open", false);
        KM1.Play("KM1CLOSE");
        KM2.Play("KM1CLOSE");
        KM22.Play("KM1CLOSE");
        KM11.Play("KM1CLOSE");
        // "KM2CLOSE" is not "KM1CLOSE", so CheckDianLuFour reads this entry as open until
        // MotorCheck2 or AniTest rewrites it.
        DianLuFour["KM22"] = "KM2CLOSE";
        Flash1.SetActive(true);
        Flash2.SetActive(true);
        // Only on the first call: shows guide yindao1 and moves SB1 under it.
        if (indexCloseMotor<1)
        {
            Sb3Click2 = true;
            yindao1.SetActive(true);
            SB1.gameObject.transform.SetParent(yindao1.transform);
        }      
        MOTOR1 = true;
        MOTOR2 = true;
        indexCloseMotor++;
        yindao5.SetActive(false);
    }
    /// <summary>
    /// Copies the animator's current layer 0 state into the dictionary under the animator's
    /// GameObject name; any state not named KM1OPEN is stored as KM1CLOSE, and a name that is not
    /// yet a key adds a new entry.
    /// </summary>
    public void AniTest(Animator whichAni,Dictionary<string,string> MyDian)
    {
        if (whichAni.GetCurrentAnimatorStateInfo(0).IsName("KM1OPEN"))
        {
            MyDian[whichAni.name] = "KM1OPEN";
        }
        else
        {
            MyDian[whichAni.name] = "KM1CLOSE";
        }
    }
    /// <summary>
    /// Syncs the four KM entries from the animators, then recomputes the motors from the flags as
    /// they stood after the last check, since the flags themselves are not recomputed here.
    /// </summary>
    void AniTest()
    {
        AniTest(KM1,DianLuOne);
        AniTest(KM2,DianLuThree);
        AniTest(KM11,DianLuTwo);
        AniTest(KM22, DianLuFour);
        MOTOR1 = DianLuOneTongChang && DianLuTwoTongChang && DianLuFourTongChang;
        MOTOR2 = DianLuOneTongChang && DianLuThreeTongChang;
    }
    /// <summary>
    /// Two passes are needed because MotorCheck2 writes the KM entries the second pass reads. With
    /// SB1 to SB4 all closed and KM22 open, the first pass gives Four false, so MOTOR1 is false
    /// while MOTOR2 is true; MotorCheck2 then stores KM22 as KM1CLOSE, and the second pass makes
    /// Four and MOTOR1 true.
    /// </summary>
    IEnumerator Check()
    {
        AniTest();
        yield return new WaitForSeconds(0.2f);
        CheckHuiLu();
        yield return new WaitForSeconds(0.2f);
        CheckHuiLu();
    }
	/// <summary>
    /// 状态检测
    /// </summary>
    public void CheckAni()
    {
        StartCoroutine(Check());
    }
    void CheckDianLuOneShang()
    {
        // Conducts only when SB1's entry is exactly "SB1CLOSE".
        if (DianLuOneShang["SB1"] == "SB1CLOSE")
        {
            DianLuOneShangTongChang = true;
        }
        else
        {
            DianLuOneShangTongChang = false;
        }
    }
    void CheckDianLuOne()
    {
        INDEX = 0;
        foreach (var KeyOne in DianLuOne.Values)
        {
            // Only the last character is compared: "...OPEN" ends in "N" and adds 1, anything else
            // subtracts 1; an empty value would make Substring throw.
            if ((KeyOne.Substring(KeyOne.Length - 1, 1)) == "N")
            {
                INDEX++;
            }
            else
            {
                INDEX--;
            }
        }
        // With the two entries ini creates, INDEX is 2 only when both end in "N"; SB3CLOSE with
        // KM1OPEN gives 1 - 1 = 0, so the branch conducts when either entry is closed.
        if (INDEX == 2)
        {
            DianLuOneTongChang = false;
        }
        else
        {
            DianLuOneTongChang = true;
        }
    }
    void CheckDianLuTwo()
    {
        INDEXTwo = 0;
        foreach (var KeyTwo in DianLuTwo.Values)
        {
            if ((KeyTwo.Substring(KeyTwo.Length - 1, 1)) == "N")
            {
                INDEXTwo++;
            }
            else
            {
                INDEXTwo--;
            }
        }
        // Same rule: SB2OPEN with KM1OPEN gives 2 and no conduction, SB2CLOSE with KM1OPEN gives 0
        // and conduction.
        if (INDEXTwo == 2)
        {
            DianLuTwoTongChang = false;
        }
        else
        {
            DianLuTwoTongChang = true;
        }
    }
    void CheckDianLuThree()
    {
        INDEXThree = 0;
        foreach (var KeyThree in DianLuThree.Values)
        {
            if ((KeyThree.Substring(KeyThree.Length - 1, 1)) == "N")
            {
                INDEXThree++;
            }
            else
            {
                INDEXThree--;
            }
        }
        // Same rule for SB4 and KM2: the branch is open only when both entries end in "N".
        if (INDEXThree == 2)
        {
            DianLuThreeTongChang = false;
        }
        else
        {
            DianLuThreeTongChang = true;
        }
    }
    void CheckDianLuFour()
    {
        // Only the exact value written by MotorCheck2 and AniTest counts; "KM2OPEN" and "KM2CLOSE"
        // both read as false.
        if (DianLuFour["KM22"] == "KM1CLOSE")
        {
            DianLuFourTongChang = true;
        }
        else
        {
            DianLuFourTongChang = false;
        }
    }
    /// <summary>
    /// 检查电路状态
    /// </summary>
    public void CheckHuiLu()
    {
        CheckDianLuOneShang();
        CheckDianLuOne();
        CheckDianLuTwo();
        CheckDianLuThree();
        CheckDianLuFour();
        MOTOR1 = DianLuOneShangTongChang && DianLuTwoTongChang && DianLuFourTongChang;
        MOTOR2 = DianLuOneTongChang && DianLuThreeTongChang;
        MotorCheck2();
    }
    /// <summary>
    /// Same evaluation as CheckHuiLu but leaves the KM entries, animators and texts untouched.
    /// </summary>
    void CheckHuiLu2()
    {
        CheckDianLuOneShang();
        CheckDianLuOne();
        CheckDianLuTwo();
        CheckDianLuThree();
        CheckDianLuFour();
        MOTOR1 = DianLuOneShangTongChang && DianLuTwoTongChang && DianLuFourTongChang;
        MOTOR2 = DianLuOneTongChang && DianLuThreeTongChang;
    }
    //电机运行状态检测
    public void MotorCheck2()
    {
        if (MOTOR1)
        {
            DianLuOne["KM1"] = "KM1CLOSE";
            DianLuTwo["KM11"] = "KM1CLOSE";           
            KM1.Play("KM1CLOSE");
            KM11.Play("KM1CLOSE");            
            Flash1.SetActive(true);
            textResult.text = "接触器1通电，车床启动。";
            print("电动机开始运动");
        }
        else
        {
            DianLuOne["KM1"] = "KM1OPEN";
            DianLuTwo["KM11"] = "KM1OPEN";            
            KM1.Play("KM1OPEN");
            KM11.Play("KM1OPEN");
            Flash1.SetActive(false);
        }
        if (MOTOR2)
        {
            DianLuThree["KM2"] = "KM1CLOSE";
            DianLuFour["KM22"] = "KM1CLOSE"; 
            KM2.Play("KM1CLOSE");
            KM22.Play("KM1CLOSE");            
            // Sets Four directly so it already matches KM22 before the next check runs.
            DianLuFourTongChang = true;           
            Flash2.SetActive(true);         
        }
        else
        {
            DianLuThree["KM2"] = "KM1OPEN";
            DianLuFour["KM22"] = "KM1OPEN";
            DianLuFourTongChang = false;         
            KM2.Play("KM1OPEN");
            KM22.Play("KM1OPEN");          
            Flash2.SetActive(false);
        }
        if (!MOTOR2&&!MOTOR1)
        {
            textResult.text = "M1停车，M2停车。";            
        }
        if (MOTOR2 && !MOTOR1)
        {
            textResult.text = "接触器2通电，油泵开启。";
           
        }
        if (MOTOR2 && MOTOR1)
        {
            textResult.text = "M2启动，M1启动";
           
        }
    }
    /// <summary>
    /// Same as MotorCheck2 but also plays threeObj animations and starts or pauses the myYou
    /// particles; with only MOTOR1 true, threeObj stays on objMove and the MOTOR1 text stays.
    /// </summary>
    public void MotorCheck()
    {
        //电动机1开关
        if (MOTOR1)
        {
            DianLuOne["KM1"] = "KM1CLOSE";
            DianLuTwo["KM11"] = "KM1CLOSE";
            KM1.Play("KM1CLOSE");
            KM11.Play("KM1CLOSE");
            threeObj.Play("objMove");
            Flash1.SetActive(true);
            textResult.text = "接触器1通电，车床启动";
            print("电动机开始运动");
        }
        else
        {
            DianLuOne["KM1"] = "KM1OPEN";
            DianLuTwo["KM11"] = "KM1OPEN";
            KM1.Play("KM1OPEN");
            KM11.Play("KM1OPEN");
            Flash1.SetActive(false);            
        }
        //电动机2开关
        if (MOTOR2)
        {
            DianLuThree["KM2"] = "KM1CLOSE";
            DianLuFour["KM22"] = "KM1CLOSE";
            //喷油嘴
            KM2.Play("KM1CLOSE");
            KM22.Play("KM1CLOSE");
            DianLuFourTongChang = true;
            myYou.gameObject.SetActive(true);
            myYou.Play();
            print("喷油嘴开始喷油");
            Flash2.SetActive(true);
           
         
        }
        else
        {
            DianLuThree["KM2"] = "KM1OPEN";
            DianLuFour["KM22"] = "KM1OPEN";
            myYou.gameObject.SetActive(false);
            DianLuFourTongChang = false;
            myYou.Pause();
            print("喷油嘴停止喷油");
            KM2.Play("KM1OPEN");
            KM22.Play("KM1OPEN");          
            Flash2.SetActive(false);
        }
        if (!MOTOR2&&!MOTOR1)
        {
            threeObj.Play("ObjClose");
            print("电动机回程");
            textResult.text = "M1停车，M2停车";
        }
        if (MOTOR2 && !MOTOR1)
        {
            threeObj.Play("nomove");
            print("电动机不动");
            textResult.text = "接触器2通电，油泵开启";
        }
        if (MOTOR2 && MOTOR1)
        {
            textResult.text = "M2启动，M1启动";
        }
    }


    /// <summary>
    /// CheckAni runs AniTest at once and its CheckHuiLu passes later; AniCheck runs 0.2 s after the
    /// start and reads whatever MOTOR values are current then.
    /// </summary>
    IEnumerator playAniCheck()
    {       
        CheckAni();
        yield return new WaitForSeconds(0.2f);        
        AniCheck();
    }
    /// <summary>
    /// Chooses texts and the threeObj animation from the motor flags: FUWEIISON decides objMove or
    /// ObjClose when MOTOR1 is on, fuweiUI decides in the other cases, and a later case overrides
    /// an earlier play in the same call. With MOTOR1 on and MOTOR2 off, text2 is left as it was.
    /// </summary>
    void AniCheck()
    {
        if (MOTOR1)
        {       
            text1.text = str5;
            if (FUWEIISON.activeInHierarchy)
            {
                threeObj.Play("objMove");
            }
            else
            {
                threeObj.Play("ObjClose");
            }            
            print("电动机开始运动");
        }       
        if (MOTOR2)
        {            
            text2.text = str6;
            myYou.gameObject.SetActive(true);
            myYou.Play();
            print("喷油嘴开始喷油");
        }
        else
        {
            myYou.Pause();
            myYou.gameObject.SetActive(false);
            print("喷油嘴停止喷油");
        }       
        if (!MOTOR2&&!MOTOR1)
        {
            text1.text = str2;
            text2.text = str3;        
            if (!fuweiUI.activeInHierarchy)
            {
                threeObj.Play("ObjClose");
                print("电动机ObjClose");
            }
            else
            {
                threeObj.Play("nomove");
                print("电动机nomove");
            }
            
        }
        if (MOTOR2 && !MOTOR1)
        {
            if (!fuweiUI.activeInHierarchy)
            {
                threeObj.Play("ObjClose");
                print("电动机ObjClose");
            }
            else
            {
                threeObj.Play("nomove");
                print("电动机move");
            }
           
            text1.text = str2;
            text2.text = str6; ;
        }
        if (MOTOR2 && MOTOR1)
        {
            if (!fuweiUI.activeInHierarchy)
            {
                threeObj.Play("nomove2");
                print("电动机nomove2");
                text1.text = str7;
            }
            else
            {
                text1.text = str1;
                threeObj.Play("nomove");
                print("电动机move");
            }            
            text2.text = str6;
        }
    }
    /// <summary>
    /// After time_YinDaoOccur, hides guides 1 to 4 and shows only guide i; 0 or any value outside 1
    /// to 4 leaves all of them hidden, and yindao5 is not touched.
    /// </summary>
    IEnumerator SetActive(int i)
    {
        yield return new WaitForSeconds(time_YinDaoOccur);
        yindao1.SetActive(false);
        yindao2.SetActive(false);
        yindao3.SetActive(false);
        yindao4.SetActive(false);
        switch (i)
        {
            case 0:
                break;
            case 1:
                yindao1.SetActive(true);
                break;
            case 2:
                yindao2.SetActive(true);
                break;
            case 3:
                yindao3.SetActive(true);
                break;
            case 4:
                yindao4.SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Button i is moved under its guide after time_AniOverChangePar, then the guide itself shows
    /// after time_YinDaoOccur more.
    /// </summary>
    public void SetParent(int i)
    {
        StartCoroutine(CheckCanFirstYinDao(i));
    }
    IEnumerator CheckCanFirstYinDao(int i)
    {
        yield return new WaitForSeconds(time_AniOverChangePar);
        // All four buttons return to Content first, so at most one, button i, ends up under a
        // guide.
        SB1.gameObject.transform.SetParent(Content.transform);
        SB2.gameObject.transform.SetParent(Content.transform);
        SB3.gameObject.transform.SetParent(Content.transform);
        SB4.gameObject.transform.SetParent(Content.transform);       
        switch (i)
        {

        case 0:           
            break;
            case 1:
                SB1.gameObject.transform.SetParent(yindao1.transform);
                break;
            case 2:
                SB2.gameObject.transform.SetParent(yindao2.transform);
                break;
            case 3:
                SB3.gameObject.transform.SetParent(yindao3.transform);
                break;
            case 4:
                SB4.gameObject.transform.SetParent(yindao4.transform);
                break;
            default:
                break;
           
        }
        StartCoroutine(SetActive(i));

    }
 
    /// <summary>
    /// Skips the guidance: hides all five guides, sets both motor counters to 10 so the first-call
    /// guide steps in OpenMotor and CloseMotor no longer run, returns the buttons to Content and
    /// sets index to 10 on each button's AssDianGongDianZi_WhenClick.
    /// </summary>
    public void TiaoGuoYindao()
    {
        yindao1.SetActive(false);
        yindao2.SetActive(false);
        yindao3.SetActive(false);
        yindao4.SetActive(false);
        yindao5.SetActive(false);
        indexCloseMotor = 10;
        indexOpenMotor = 10;
        indexyinDao=10;
        SB1.transform.SetParent(Content.transform);
        SB2.transform.SetParent(Content.transform);
        SB3.transform.SetParent(Content.transform);
        SB4.transform.SetParent(Content.transform);
        SB1.GetComponent<AssDianGongDianZi_WhenClick>().index = 10;
        SB2.GetComponent<AssDianGongDianZi_WhenClick>().index = 10;
        SB3.GetComponent<AssDianGongDianZi_WhenClick>().index = 10;
        SB4.GetComponent<AssDianGongDianZi_WhenClick>().index = 10;      
    }
    public void CheckForChangKai()
    {
        if (MOTOR1)
        {
        }
        if (MOTOR2)
        {
        }
        // CheckAni runs AniTest now and schedules two CheckHuiLu passes, while CheckHuiLuTwo runs
        // immediately from the bl flags as last set by TestCheck or CheckMark.
        CheckAni();
        CheckHuiLuTwo();

    }
    public void ChangKaiBianHua()
    {
        CheckMark();
    }
    /// <summary>
    /// Sets the ref flag true when the animator's layer 0 state is named SB1CLOSE or SB2CLOSE, and
    /// false for any other state.
    /// </summary>
    private void AniTestTwo2(Animator whichAni, ref bool oo)
    {
        AnimatorStateInfo info = whichAni.GetCurrentAnimatorStateInfo(0);
        if (info.IsName("SB1CLOSE") || info.IsName("SB2CLOSE"))
        {
            oo = true;
        }
        else
        {
            oo = false;
        }
    }
    /// <summary>
    /// Pairs follow CheckBoolForFivePart: SB2 and KM11 feed Two, SB3 and KM1 feed One, SB4 and KM2
    /// feed Three, SB1 alone feeds OneShang and KM22 alone feeds Four.
    /// </summary>
    void TestCheck()
    {
        AniTestTwo2(SB1, ref bl1);
        AniTestTwo2(SB2, ref bl21);
        AniTestTwo2(SB3, ref bl41);
        AniTestTwo2(SB4,ref bl51);
        AniTestTwo2(KM11, ref bl22);
        AniTestTwo2(KM1, ref bl42);
        AniTestTwo2(KM22, ref bl3);
        AniTestTwo2(KM2, ref bl52);
    }
    IEnumerator CheckA()
    {
        // Waits 0.5 s before reading the animator states.
        yield return new WaitForSeconds(0.5f);
        TestCheck();
    }
    /// <summary>
    /// Written by TestCheck from animator states or by CheckMark from myDic.
    /// </summary>
    public bool bl1;
    public bool bl21;
    public bool bl22;
    public bool bl3;
    public bool bl41;
    public bool bl42;
    public bool bl51;
    public bool bl52;
    /// <summary>
    /// Same formulas as CheckBoolForFivePart, followed by MotorCheck2 to apply the result.
    /// </summary>
    public void CheckHuiLuTwo()
    {
        DianLuOneShangTongChang = bl1;
        DianLuTwoTongChang = bl21 || bl22;
        DianLuFourTongChang = bl3;
        DianLuOneTongChang = bl41 || bl42;
        DianLuThreeTongChang = bl51 || bl52;
        MOTOR1 = DianLuOneShangTongChang && DianLuTwoTongChang && DianLuFourTongChang;
        MOTOR2 = DianLuOneTongChang && DianLuThreeTongChang;
        MotorCheck2();
    }
    void iniAdd()
    {
        // Add throws on a duplicate key, so this runs once per component; after it, the KM entries
        // of myDic change only in CheckMark.
        myDic.Add("SB1", "CLOSE");       
        myDic.Add("SB2", "OPEN");
        myDic.Add("KM1", "CLOSE");
        myDic.Add("KM2", "OPEN");

        myDic.Add("SB3", "CLOSE");
        myDic.Add("KM11", "OPEN");
        myDic.Add("SB4", "OPEN");
        myDic.Add("KM22", "OPEN");
    }
    /// <summary>
    /// Contactor states are written back from the motor result (CLOSE while it runs) and read
    /// again, then the branches are evaluated again, so one press settles in a single call.
    /// </summary>
    void CheckMark()
    {
        // The first pass uses the stored KM values; with all four SB entries CLOSE and every KM
        // entry OPEN, Four is false, so it gives MOTOR2 true but MOTOR1 false.
        bl1 = myDic["SB1"] == "CLOSE" ? true : false;
        bl21 = myDic["SB2"] == "CLOSE" ? true : false;
        bl41 = myDic["SB3"] == "CLOSE" ? true : false;
        bl51 = myDic["SB4"] == "CLOSE" ? true : false;
        bl22 = myDic["KM11"] == "CLOSE" ? true : false;
        bl3 = myDic["KM2"] == "CLOSE" ? true : false;
        bl42 = myDic["KM1"] == "CLOSE" ? true : false;
        bl52 = myDic["KM2"] == "CLOSE" ? true : false;
        CheckBoolForFivePart();
        // Rewriting the KM entries from the motors and reading them again turns that example's
        // Four true, so the second pass gives MOTOR1 true as well.
        myDic["KM1"] = MOTOR1 ? "CLOSE" : "OPEN";
        myDic["KM11"] = MOTOR1 ? "CLOSE" : "OPEN";
        myDic["KM2"] = MOTOR2 ? "CLOSE" : "OPEN";
        myDic["KM22"] = MOTOR2 ? "CLOSE" : "OPEN";
        bl22 = myDic["KM11"] == "CLOSE" ? true : false;
        bl3 = myDic["KM2"] == "CLOSE" ? true : false;
        bl42 = myDic["KM1"] == "CLOSE" ? true : false;
        bl52 = myDic["KM2"] == "CLOSE" ? true : false;
        CheckBoolForFivePart();
        MotorCheck2();
        Debug.Log("boo1" + DianLuOneShangTongChang + "-" + DianLuTwoTongChang + "-" + DianLuFourTongChang + "-" + DianLuOneTongChang + "-" + DianLuThreeTongChang);
    }
    /// <summary>
    /// Two, One and Three conduct when either their button flag or their contactor flag is set;
    /// OneShang and Four each take a single flag.
    /// </summary>
    private void CheckBoolForFivePart()
    {
        DianLuOneShangTongChang = bl1;
        DianLuTwoTongChang = bl21 || bl22;
        DianLuFourTongChang = bl3;
        DianLuOneTongChang = bl41 || bl42;
        DianLuThreeTongChang = bl51 || bl52;
        MOTOR1 = DianLuOneShangTongChang && DianLuTwoTongChang && DianLuFourTongChang;
        MOTOR2 = DianLuOneTongChang && DianLuThreeTongChang;
    }
}
