/*
 * Runs the balance measurement: it keeps the measured mass and the total weight mass, compares
 * them within a tolerance, and plays a beam animation for each change of side. Items call
 * SetModelQuality, AddWeight and RemoveWeight; each of these calls Calculation, which feeds
 * SetNextAnimaotrState and then TiangPingAnimatorShow. Init must run once first: it wires the
 * rider drag, the camera and magnifier buttons and the answer check, then calls Close. Open and
 * Close switch the scene pieces on and off, and Close also resets the masses, states, rider and
 * answer UI.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
/// <summary>
/// 天平管理类
/// </summary>
public class TianPingManager : MonoBehaviour
{

    #region 二零测量使用展示
    /// <summary>
    /// 被测物体列表
    /// </summary>
    public TianPingItem[] CeObj;
    /// <summary>
    /// 游码
    /// </summary>
    public GameObject youMa;
    /// <summary>
    /// Obj的终点位置
    /// </summary>
    public GameObject ObjEnd;
    /// <summary>
    /// 左托盘
    /// </summary>
    public GameObject leftPan;


    /// <summary>
    /// 法码列表
    /// </summary>
    public TianPingItem[] faMa;
    /// <summary>
    /// 被测物体的重量
    /// </summary>
    private float modelQuality = 0;
    /// <summary>
    /// 法码终点
    /// </summary>
    public GameObject faMaEnd;
    /// <summary>
    /// 右托盘
    /// </summary>
    public GameObject RightPan;
    /// <summary>
    /// 法码的重量
    /// </summary>
    private float weightQuality = 0;
    public Animator balanceAnimator;
    /// <summary>
    /// 横梁开动
    /// </summary>
    public Animator balanceOpen;
    public GameObject faMaParent;
    #endregion


    #region 游码控制
    /// <summary>
    /// 控制放游码Bar
    /// </summary>
    public Scrollbar ctrlYouMan;
    /// <summary>
    /// 天平最左侧坐标
    /// </summary>
    private float faMaX;
    /// <summary>
    /// 上一次天平游码的值
    /// </summary>
    private float tempFamaQuality = 0;



    /// <summary>
    /// 能点击的手势
    /// </summary>
    private DraSingleFingerLRUD weightCtrl;

    /// <summary>
    /// baseValue is the rider's local x, clamped between 1.59 (zero reading) and -1.73; speed is
    /// one hundredth of that 3.32 span, so each drag step moves the reading by 0.01 and the mass by
    /// 0.05.
    /// </summary>
    private float baseValue = 1.59f;
    private float speed = 0.0332f;
    #endregion


    #region 验证正确和答案显示
    public Transform answer;
    public Button yanZheng;
    /// <summary>
    /// Tolerance, in the same units as the masses, used both for the balance test and for accepting
    /// the typed answer.
    /// </summary>
    private float fuDu = 0.15f;
    #endregion


    #region 结果显示界面相关
    public GameObject Camera;
    public GameObject ShowResultPosition;
    public Button showBtn;
    private bool isShowResult = false;

    public GameObject ResultTip;
    public Text ResultTipText;
    public GameObject bg;
    #endregion

    #region 法码放大镜
    private bool isFangDaFama = false;
    public Button fangDaFama;
    public GameObject CameraMain;
    public GameObject famaPosition;
    #endregion

    private GameObject cameraBase;

    /// <summary>
    /// 平衡状态
    /// </summary>
    public enum BalanceState
    {
        Left=0,
        Middle=1,
        Right=2
    }

    /// <summary>
    /// 平衡状态变化的值
    /// </summary>
    private BalanceState stateLast = BalanceState.Middle;
    /// <summary>
    /// 变化之后的值
    /// </summary>
    private BalanceState stateNext = BalanceState.Middle;


    static TianPingManager m_Instance;
    public static TianPingManager Instance
    {
        get
        {
            // Looked up lazily on the object named GameLoop the first time it is read, then
            // cached.
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<TianPingManager>();
            }
            return m_Instance;
        }
    }
    public void Init()
    {
        RightBtnInit();
        fuDu = 0.15f;
        // faMaX comes from the rider's current x, so Init has to run before the rider is moved;
        // Close puts the rider back there.
        faMaX = youMa.transform.localPosition.x;

        ctrlYouMan.onValueChanged.AddListener(YouManMove);


        weightCtrl = GetComponent<DraSingleFingerLRUD>();
        weightCtrl.CanDo(false);
        // Drag steps: left raises baseValue toward the 1.59 end and right lowers it toward -1.73,
        // moving the rider at once; the mass changes only on release.
        weightCtrl.left = () =>
        {
            baseValue += speed;
            if (baseValue >= 1.59)
            {
                baseValue = 1.59f;
            }
            MoveWeight(baseValue);
        };
        weightCtrl.right = () =>
        {
            baseValue -= speed;
            if (baseValue <= -1.73)
            {
                baseValue = -1.73f;
            }
            MoveWeight(baseValue); 
        };
        WxlHelper.EventTriggerListener.Get(youMa.gameObject).onDown += delegate (GameObject m)
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            weightCtrl.CanDo(true);
        };
        WxlHelper.EventTriggerListener.Get(youMa.gameObject).onUp += delegate (GameObject m)
        {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            weightCtrl.CanDo(false);
            // Maps the rider position to a 0..1 reading: 1.59 gives 0 and -1.73 gives 1. From
            // 1.59, ten right steps give 1.258, so value = 1 - 2.988/3.32 = 0.1, and the change
            // from tempFamaQuality times 5, here 0.5, is added.
            float value = 1- (baseValue + 1.73f) /3.32f;
            WxlDebug.Debu.Log(value);
            if (value > tempFamaQuality)
            {
                AddWeight((value - tempFamaQuality)*5);
            }
            if (value < tempFamaQuality)
            {
                RemoveWeight((tempFamaQuality - value)*5);
            }
            // Keeping the last reading lets the next release add or remove only the change, not
            // the whole rider mass again.
            tempFamaQuality = value;
        };

        mCtrlYouMa.gameObject.SetActive(false);
        mCtrlYouMa.onClick.AddListener(()=> {
            // cameraMove blocks further clicks until 3 seconds after a camera move starts.
            if(cameraMove)
            {
                return;
            }
            WxlDebug.Debu.Log("点击调节游码按钮");
            cameraMove = true;
            Vector3 localPos = WxlManagerCtrl.CameraManager.GetCamera().transform.localPosition;
            // A camera local x of exactly 0 is taken as the initial view, so the click zooms to
            // the rider and registers CmeraBack with the back button; any other x returns instead.
            if (localPos.x.Equals(0))
            {
                WxlManagerCtrl.CameraManager.CameraMove(new Vector3(0.55f, -2f, -0.27f), new Vector3(20, -180, 15));
                BackBtnCtrl.Intance.SetBackAction(CmeraBack);
                mCtrlYouMa.GetComponentInChildren<Text>().text = "返回初始视角";
                StartCoroutine(WXLHelper.WaitTimeDo(3f, () =>
                {
                    cameraMove = false;
                })); 
            }
            else
            {
                CmeraBack();
                mCtrlYouMa.GetComponentInChildren<Text>().text = "查看游码读数";
                StartCoroutine(WXLHelper.WaitTimeDo(3f, () =>
                {
                    cameraMove = false;
                }));
            }
        });

        yanZheng.onClick.AddListener(() =>
        {

            Text answerText = answer.Find("Text").GetComponent<Text>();
            if (!string.IsNullOrEmpty(answerText.text))
            {
                float answerValue;
                // Accepts a typed value within fuDu of modelQuality: for 20 that is 19.85 to
                // 20.15. Text that does not parse as a float counts as wrong.
                if (float.TryParse(answerText.text, out answerValue) && answerValue >= modelQuality - fuDu && answerValue <= modelQuality + fuDu)
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)");
                    StartCoroutine(ResultTipShow("恭喜！输入正确！"));
                }
                else
                {
                    WxlManagerCtrl.SoundManager.Play("D (2)");
                    StartCoroutine(ResultTipShow("输入错误！再试试吧！"));
                }
            }
        });

        showBtn.onClick.AddListener(() =>
        {
            // The result panel and its background toggle together from one flag, which Close and
            // TestInit reset to hidden.
            isShowResult = !isShowResult;
            ShowReslu(isShowResult);
            bg.SetActive(isShowResult);
        });

        fangDaFama.onClick.AddListener(() =>
        {
            // Toggles between moving CameraMain to famaPosition with a 24 degree view and moving
            // it back to the camera base with 50 degrees; TestInit forces the second state.
            isFangDaFama = !isFangDaFama;
            if (isFangDaFama)
            {
                WxlHelper.MoveTo
                (
                    CameraMain,
                    0.5f,
                    famaPosition.transform.position
                );             
                CameraMain.transform.Find("Main Camera").GetComponent<Camera>().fieldOfView = 24;
            }
            else
            {
                WxlHelper.MoveTo
                (
                    CameraMain,
                    0.5f,
                    WxlManagerCtrl.CameraManager.GetCameraBase().transform.position
                );
                CameraMain.transform.Find("Main Camera").GetComponent<Camera>().fieldOfView = 50;
            }
            
        });

        // Ending with Close leaves the scene hidden and reset until Open is called.
        Close();
    }

    public void Open()
    {
        mCtrlYouMa.gameObject.SetActive(true);
        faMaParent.SetActive(true);
        balanceOpen.Play("balanceOpen");
        ObjShow(true);
        leftPan.SetActive(true);
        RightPan.SetActive(true);
        yanZheng.gameObject.SetActive(true);
        answer.gameObject.SetActive(true);
        // Opening puts the rider at 1.59, the zero end, which matches the tempFamaQuality of 0 set
        // by Close.
        baseValue = 1.59f;
        MoveWeight(baseValue);
    }
    public void Close()
    {
        bg.SetActive(false);

        modelQuality = 0;
        weightQuality = 0;
        // Both states return to Middle while balanceAnimator plays TianPing, so the next change is
        // animated from Middle.
        stateLast = BalanceState.Middle;
        stateNext = BalanceState.Middle;

        faMaParent.SetActive(false);
        balanceAnimator.Play("TianPing");
        balanceOpen.Play("balanceClose");

        // Each item goes home and its enterState is reset to outside, so the masses zeroed above
        // are not subtracted again later.
        for (int a = 0; a < CeObj.Length; a++)
        {
            CeObj[a].GuiWei();
            CeObj[a].Close();
        }
        for (int a = 0; a < faMa.Length; a++)
        {
            faMa[a].GuiWei();
            faMa[a].Close();
        }

        ObjShow(false);
        leftPan.SetActive(false);
        RightPan.SetActive(false);

        tempFamaQuality = 0;
        youMa.transform.localPosition = new Vector3(faMaX, youMa.transform.localPosition.y, youMa.transform.localPosition.z);

        yanZheng.gameObject.SetActive(false);
        answer.gameObject.SetActive(false);
        isShowResult = false;
        ShowReslu(isShowResult);
        Text answerText = answer.Find("Text").GetComponent<Text>();
        answerText.text = "请输入答案/g";
        ResultTipText.text = string.Empty;
        ResultTip.SetActive(false);
        mCtrlYouMa.gameObject.SetActive(false);
        mCtrlYouMa.GetComponentInChildren<Text>(true).text = "查看游码读数";
    }

    /// <summary>
    /// 摄像机回退
    /// </summary>
    void CmeraBack()
    {
        WxlDebug.Debu.Log("点击摄像机拉近之后显示的返回键");
        WxlManagerCtrl.CameraManager.ReshGuiWei();
    }

    public void MoveWeight(float value)
    {
        youMa.transform.localPosition= new Vector3(value, youMa.transform.localPosition.y, youMa.transform.localPosition.z);
    }

    IEnumerator ResultTipShow(string data)
    {
        ResultTip.SetActive(true);
        ResultTipText.text = data;
        yield return new WaitForSeconds(2);
        ResultTip.SetActive(false);
    }

    void ShowReslu(bool isShow)
    {
        ShowResultPosition.SetActive(isShow);
    }

    void ObjShow(bool isShow)
    {
        // Touches only the first three entries, so CeObj needs at least three items.
        for (int a = 0; a < 3; a++)
        {
            CeObj[a].gameObject.SetActive(isShow);
        }
    }

    public void ShowCeObj(string objName)
    {
        ObjShow(false);
        // All three are hidden first; the item name picks the one to show, and an unmatched name
        // leaves all of them hidden.
        switch (objName)
        {
            case "jin":
                CeObj[0].gameObject.SetActive(true);
                break;
            case "MianHua":
                CeObj[1].gameObject.SetActive(true);
                break;
            case "Mu":
                CeObj[2].gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// 设置测量量的重量
    /// </summary>
    public void SetModelQuality(float quality)
    {
        modelQuality = quality;
        Calculation();
    }
    /// <summary>
    /// 增加法码
    /// </summary>
    /// <param name="quality"></param>
    public void AddWeight(float quality)
    {
        weightQuality += quality;
        Calculation();
    }

    /// <summary>
    /// 删除重量
    /// </summary>
    /// <param name="quality"></param>
    public void RemoveWeight(float quality)
    {
        weightQuality -= quality;
        // Clamped at 0, so removing more than was added cannot drive the total negative.
        if(weightQuality <= 0)
        {
            weightQuality = 0;
        }
        Calculation();
    }

    /// <summary>
    /// 计算两边数据状态的值
    /// </summary>
    private void Calculation()
    {
        Debug.Log(modelQuality+" " + weightQuality);
        // With modelQuality 10 and fuDu 0.15, weights of 10.2 give Right, 9.8 give Left, and
        // anything from 9.85 to 10.15 gives Middle.
        if(weightQuality > modelQuality + fuDu)
        {
            SetNextAnimaotrState(BalanceState.Right);
        }
        else if (weightQuality < modelQuality - fuDu)
        {
            SetNextAnimaotrState(BalanceState.Left);
        }
        else
        {
            SetNextAnimaotrState(BalanceState.Middle);
        }
    }

    /// <summary>
    /// 设置下一个值
    /// </summary>
    private void SetNextAnimaotrState(BalanceState a)
    {
        // Only a real change is animated; stateLast keeps the side just left so the matching
        // transition clip can be chosen.
        if (stateNext != a)
        {
            stateLast = stateNext;
            stateNext = a;
            TiangPingAnimatorShow(stateLast, stateNext);
        }
    }

    /// <summary>
    /// 天平动画展示
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    private void TiangPingAnimatorShow(BalanceState a,BalanceState b)
    {
        // Plays the clip for each pair of different states; equal pairs have no case and cannot
        // arrive here because of the guard in SetNextAnimaotrState.
        switch (a)
        {
            case BalanceState.Left:
                switch (b)
                {
                    case BalanceState.Middle:
                        balanceAnimator.Play("TianPing_LeftToBase");
                        break;
                    case BalanceState.Right:
                        balanceAnimator.Play("TianPing_LeftToRight");
                        break;
                }
                break;
            case BalanceState.Middle:
                switch (b)
                {
                    case BalanceState.Left:
                        balanceAnimator.Play("TianPing_BaseToLeft");
                        break;
                    case BalanceState.Right:
                        balanceAnimator.Play("TianPing_BaseToRight");
                        break;
                }
                break;
            case BalanceState.Right:
                switch (b)
                {
                    case BalanceState.Middle:
                        balanceAnimator.Play("TianPing_RightToBase");
                        break;
                    case BalanceState.Left:
                        balanceAnimator.Play("TianPing_RighToLeft");
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// 游码移动响应
    /// </summary>
    /// <param name="index"></param>
    private void YouManMove(float index)
    {
        // Scrollbar changes place the rider at faMaX minus 3.33 per unit of the bar value, without
        // touching baseValue or any mass.
        youMa.transform.localPosition = new Vector3(faMaX - index*3.33f, youMa.transform.localPosition.y, youMa.transform.localPosition.z);
    }

    private void RightBtnInit()
    {
        // Both buttons run TestInit, which hides the result view and undoes the magnifier.
        rightButton.onClick.AddListener(TestInit);
        chaneSenButton.onClick.AddListener(TestInit);
    }

    void TestInit()
    {
        isShowResult = false;
        ShowReslu(isShowResult);
        bg.SetActive(isShowResult);
        isFangDaFama = false;
        WxlHelper.MoveTo
                (
                    CameraMain,
                    0.5f,
                    WxlManagerCtrl.CameraManager.GetCameraBase().transform.position
                );

        CameraMain.transform.Find("Main Camera").GetComponent<Camera>().fieldOfView = 50;
    }
    public UnityEngine.UI.Button rightButton;
    public UnityEngine.UI.Button chaneSenButton;
    public UnityEngine.UI.Button  mCtrlYouMa;
    private bool cameraMove;
}
