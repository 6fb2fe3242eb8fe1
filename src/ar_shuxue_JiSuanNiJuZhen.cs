/*
 * Drives a Unity screen that teaches the inverse of a 3×3 matrix in two modes: a scripted
 * animation and an interactive calculator. Start wires up the buttons, collects the flashing
 * elements and input cells from their parent objects, and records where each moving element
 * begins. In the animation mode, Test runs the kaishi coroutine, which reveals objects step by
 * step, flashes elements through ar_shuxue_ShanShuoAndEvent and slides them with iTween while
 * audio clips play; StopShan undoes all of it. In the calculator mode, each NextEvents press reads
 * the nine cells into intResult and checks the range -99..99, then shows the determinant and one
 * cofactor with its 2×2 minor per press.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_JiSuanNiJuZhen : MonoBehaviour
{
    /// <summary>
    /// Buttons wired in iniBtn: open the animation panel, open the calculator panel, and return
    /// from each of them.
    /// </summary>
    public Button myBtn_Ani;
    public Button myBtn_Apply;
    public Button myBtn_AniBack;
    public Button myBtn_ActiveBack;

    public GameObject panelani;
    public GameObject panelActive;
    public GameObject panelmenu;

    /// <summary>
    /// Records which panel is open, written through ToState: 0 for the menu, 1 for the animation
    /// panel, 2 for the calculator.
    /// </summary>
    int stateId;


    //控制动画
    public GameObject parentaSmall, parentaBig, parentaBigBack;

    /// <summary>
    /// kaishi reveals these in index order 0..9, so at least ten entries are needed; iniShanShuo
    /// hides all of them.
    /// </summary>
    public GameObject[] aniOpenThings;

    /// <summary>
    /// aSmall and aBigBack come from GetComponentsInChildren, while aBig and aBigDes come from
    /// fixed child slots of parentaBig; every loop over them assumes sixteen entries.
    /// </summary>
    ar_shuxue_ShanShuoAndEvent[] aSmall;
    ar_shuxue_ShanShuoAndEvent[] aBig;
    ar_shuxue_ShanShuoAndEvent[] aBigDes;
    ar_shuxue_ShanShuoAndEvent[] aBigBack;
    //大元素的初始位置，重播时回位
    Vector3[] aBigPos;

    public GameObject PanelHintWindows;//弹出提示窗口

    /// <summary>
    /// Total time of one flash step in shanStart, including its fixed 1 s wait; the remaining
    /// EveryShanTime - 1 (0.2 s by default) follows the reveal.
    /// </summary>
    public float EveryShanTime = 1.2f;
    //每次闪烁的时间

    public Transform panel;
    /// <summary>
    /// Objects hidden while the panel is zoomed (CloseThings) and shown again afterwards
    /// (OpenThings).
    /// </summary>
    public GameObject[] close;
    public GameObject ScaleBg;
    public Transform one, Two;
    public Text DETA;
    /// <summary>
    /// Toggle state for ScaleBtn, where 1 means zoomed and 0 means normal; ini resets it at Start.
    /// </summary>
    int indexScale;

    void ini()
    {
        indexScale = 0;
    }

    #region  对输入数据进行翻译操作
    //判断输入是否合法
    bool IsInt(int num)
    {
        if (num > 0 && num < 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Accepts the array only when all nine entries lie in -99..99 inclusive. The 666 that ToInt
    /// returns on a failed conversion is outside that range, so any unreadable cell rejects the
    /// whole array. The array needs at least nine entries.
    /// </summary>
    bool IsIntArray(int[] num)
    {
        if (num[0] < -99 || num[0] > 99)
        {
            return false;
        }
        if (num[1] < -99 || num[1] > 99)
        {
            return false;
        }
        if (num[2] < -99 || num[2] > 99)
        {
            return false;
        }
        if (num[3] < -99 || num[3] > 99)
        {
            return false;
        }
        if (num[4] < -99 || num[4] > 99)
        {
            return false;
        }
        if (num[5] < -99 || num[5] > 99)
        {
            return false;
        }
        if (num[6] < -99 || num[6] > 99)
        {
            return false;
        }
        if (num[7] < -99 || num[7] > 99)
        {
            return false;
        }
        if (num[8] < -99 || num[8] > 99)
        {
            return false;
        }
        return true;
    }


    //找到第一个不符合规则（-99->99）的数字的序号，全部正常时返回0
    int ReturnArrayIntdex(int[] num)
    {
        if (num[0] < -99 || num[0] > 99)
        {
            return 0;
        }
        if (num[1] < -99 || num[1] > 99)
        {
            return 1;
        }
        if (num[2] < -99 || num[2] > 99)
        {
            return 2;
        }
        if (num[3] < -99 || num[3] > 99)
        {
            return 3;
        }
        if (num[4] < -99 || num[4] > 99)
        {
            return 4;
        }
        if (num[5] < -99 || num[5] > 99)
        {
            return 5;
        }
        if (num[6] < -99 || num[6] > 99)
        {
            return 6;
        }
        if (num[7] < -99 || num[7] > 99)
        {
            return 7;
        }
        if (num[8] < -99 || num[8] > 99)
        {
            return 8;
        }
        //正常数字
        return 0;
    }
    //判断指定序号的数字是否不符合规则（-99->99），正常数字返回100
    int ReturnArrayIndexYiCi(int[] num, int index)
    {
        // 100 serves as the "valid" marker because no position in a nine-entry array can equal it;
        // NextEvents relies on this to tell bad cells apart.
        if (num[index] < -99 || num[index] > 99)
        {
            return index;
        }
        //正常数字
        return 100;
    }
    #endregion


    #region   帮助操作
    //开启提示窗口
    System.Collections.IEnumerator occurHint()
    {
        // Shows the hint for 1.5 s and then hides it; each OpenHint call starts its own copy, so
        // every call hides the window 1.5 s after it began.
        PanelHintWindows.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        PanelHintWindows.SetActive(false);
    }
    #region  放大事件
    void CloseThings()
    {
        for (int a = 0; a < close.Length; a++)
        {
            close[a].gameObject.SetActive(false);
        }
    }
    void OpenThings()
    {
        for (int a = 0; a < close.Length; a++)
        {
            close[a].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// initScale and StartScale are opposites: the zoomed state shows ScaleBg, hides the close
    /// objects and disables the panel's own Image, and the normal state reverses all three.
    /// </summary>
    void initScale()
    {
        ScaleBg.SetActive(false);
        OpenThings();
        panel.GetComponent<Image>().enabled = true;
    }
    void StartScale()
    {
        ScaleBg.SetActive(true);
        CloseThings();
        panel.GetComponent<Image>().enabled = false;
    }
    public void ScaleBtn()
    {
        // Adding 1 and then taking % 2 flips indexScale between 0 and 1: a press at 0 zooms in, a
        // press at 1 zooms out.
        indexScale++;
        indexScale %= 2;
        if (indexScale == 1)
        {
            // When zoomed, the panel moves to its local origin and grows to 1.2× over 1 s; the
            // normal state is local (250, 0, 0) at 1×.
            iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 1));
            iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 1));
            StartScale();
        }
        else if (indexScale == 0)
        {
            iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(250, 0, 0), "islocal", true, "time", 1));
            iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1));
            initScale();
        }
    }
    #endregion

    #endregion

    #region   不需要记的算法
    /// <summary>
    /// 判断输入语句是否正确
    /// </summary>
    public bool CheckInput(int index)
    {
        // Applies the same inclusive -99..99 range as IsIntArray, for a single value.
        if (index > -100 && index < 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 计算输入的行列式的值
    /// </summary>
    /// <param name="input">输入，外部已知的输入行列式</param>
    /// <returns>行列式的值</returns>
    public int JiSuanDetA(int[] input)
    {
        if (inputKeys.Length < 9)
        {

            Debug.Log("输入的数据不正确");
            return 0;
        }
        // Sarrus rule with entries taken row by row (index = 3 × row + column): three products
        // along the down-right diagonals minus three along the down-left ones. Example: {2,0,0,
        // 0,3,0, 0,0,4} gives 2×3×4 = 24, and every other product is 0. With entries limited to
        // ±99, each product stays within ±970299.
        int jisuanA = input[0] * input[4] * input[8];
        int jisuanB = input[1] * input[5] * input[6];
        int jisuanC = input[2] * input[3] * input[7];
        int jisuanD = input[2] * input[4] * input[6];
        int jisuanE = input[0] * input[5] * input[7];
        int jisuanF = input[1] * input[3] * input[8];
        int result = jisuanA + jisuanB + jisuanC - jisuanE - jisuanD - jisuanF;
        return result;
    }
    /// <summary>
    /// 通过ij的来计算代数余子式
    /// </summary>
    /// <param name="input">输入，外部已知的输入行列式</param>
    /// <param name="index">元素的序号</param>
    /// <returns>对应的代数余子式</returns>
    public int JiSuanJuZhen(int[] input, int index)
    {
        if (inputKeys.Length < 9)
        {
            Debug.Log("输入的数据不正确");
            return 0;
        }
        // Each branch returns the cofactor of the entry at row index / 3, column index % 3: the
        // 2×2 minor left after deleting that row and column, times (-1)^(row+column). Because a
        // row holds three entries, that sign is +1 for an even index and -1 for an odd one.
        // Example: index 1 (row 0, column 1) gives minor input[3]×input[8] − input[5]×input[6]
        // with sign -1. An index outside 0..8 falls through to 0.
        if (index == 0)
        {
            int jisuanA = input[4] * input[8];
            int jisuanB = input[5] * input[7];
            int jisuanC = 1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 1)
        {
            int jisuanA = input[3] * input[8];
            int jisuanB = input[5] * input[6];
            int jisuanC = -1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 2)
        {
            int jisuanA = input[3] * input[7];
            int jisuanB = input[4] * input[6];
            int jisuanC = 1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 3)
        {
            int jisuanA = input[1] * input[8];
            int jisuanB = input[2] * input[7];
            int jisuanC = -1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 4)
        {
            int jisuanA = input[0] * input[8];
            int jisuanB = input[2] * input[6];
            int jisuanC = 1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 5)
        {
            int jisuanA = input[0] * input[7];
            int jisuanB = input[6] * input[1];
            int jisuanC = -1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 6)
        {
            int jisuanA = input[1] * input[5];
            int jisuanB = input[2] * input[4];
            int jisuanC = 1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        if (index == 7)
        {
            int jisuanA = input[0] * input[5];
            int jisuanB = input[2] * input[3];
            int jisuanC = -1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        //index==8
        if (index == 8)
        {
            int jisuanA = input[0] * input[4];
            int jisuanB = input[1] * input[3];
            int jisuanC = 1;//（-1）的j+i次幂
            int result = (jisuanA - jisuanB) * jisuanC;

            return result;
        }
        return 0;
    }
    /// <summary>
    /// 计算余子式对应的四个数
    /// </summary>
    /// <param name="input"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public int[] JiSuanNiXuJuZhen(int[] input, int index)
    {
        // Returns the minor's four entries ordered {a, d, b, c}, so a*d - b*c is the minor. For
        // index 5 the order {input[0], input[7], input[1], input[6]} gives 0*7 - 1*6, matching
        // JiSuanJuZhen.
        int[] result = new int[4];
        if (inputKeys.Length < 9)
        {
            Debug.Log("输入的数据少了");
            result = new int[] { 0, 0, 0, 0 };
            return result;
        }
        if (index == 0)
        {
            result = new int[] { input[4], input[8], input[5], input[7] };
            Debug.Log("!!" + input[4] + "!!" + input[8] + "!!" + input[5] + "!!" + input[7]);
            return result;
        }
        if (index == 1)
        {
            result = new int[] { input[3], input[8], input[5], input[6] };
            return result;
        }
        if (index == 2)
        {
            result = new int[] { input[3], input[7], input[4], input[6] };
            return result;
        }
        if (index == 3)
        {
            result = new int[] { input[1], input[8], input[2], input[7] };
            return result;
        }
        if (index == 4)
        {
            result = new int[] { input[0], input[8], input[2], input[6] };
            return result;
        }
        if (index == 5)
        {
            result = new int[] { input[0], input[7], input[1], input[6] };
            return result;
        }
        if (index == 6)
        {
            result = new int[] { input[1], input[5], input[2], input[4] };
            return result;
        }
        if (index == 7)
        {
            result = new int[] { input[0], input[5], input[2], input[3] };
            return result;
        }
        //index==8
        if (index == 8)
        {
            result = new int[] { input[0], input[4], input[1], input[3] };
            return result;
        }
        // Any index outside 0..8 yields four zeros, so callers get a zero minor rather than an
        // exception.
        Debug.Log("输入的数据不正确");
        result = new int[] { 0, 0, 0, 0 };
        return result;
    }
    /// <summary>
    /// 计算这个数在四个数中的相对大小
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public int CompareTo(int index, float[] num)
    {
        // Counts how many of num[0..index] compare larger than num[index]; comparing the entry
        // with itself gives 0, so it is not counted. Example: num {3, 1, 2} with index 2 gives 1,
        // because only 3 is larger. An empty array returns 0.
        int index0 = 0;
        if (num.Length > 0)
        {
            for (int a = index; a > -1; a--)
            {
                if (num[index].CompareTo(num[a]) == -1)
                {
                    index0++;
                }
            }
            return index0;
        }
        return 0;
    }


    #endregion


    public ar_shuxue_JiSuanNiJuZhen()
    {
    }

    /// <summary>
    /// Any string that Convert.ToSingle rejects yields 0, which cannot be told apart from a real
    /// zero.
    /// </summary>
    private float Tofloat(string num)
    {
        try
        {
            float a = Convert.ToSingle(num);
            return a;
        }
        catch (Exception)
        {
            return 0;
        }
    }
    /// <summary>
    /// 数据不合法返回666
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private int ToInt(string num)
    {
        // Parses the text as a float and then casts it, so fractional text is truncated toward
        // zero ("3.7" becomes 3, "-3.7" becomes -3). On failure it opens the hint and returns 666,
        // which IsIntArray rejects; a cell that actually holds 666 is treated the same way by
        // InputDo.
        try
        {
            int a = (int)(Convert.ToSingle(num));
            return a;
        }
        catch (Exception)
        {
            Debug.Log("转换int失败");
            OpenHint();
            return 666;
        }
    }
    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="desPos"></param>
    /// <param name="funname"></param>
    private void MoveTo(GameObject obj, Vector3 desPos, float time, string funname = null)
    {
        // World-space move with spring easing; iTween sends the funname message to this
        // component's GameObject when the tween ends.
        iTween.MoveTo(obj, iTween.Hash(
              "position", desPos,
              "islocal", false, "time",
              time,
              "type",
              iTween.EaseType.spring,
              "oncomplete", funname,
              "oncompletetarget", gameObject
            )
         );
    }
    private void MoveManyTo(GameObject[] obj, Vector3[] desPos, float time = 2f, string funname = null, iTween.EaseType type = iTween.EaseType.spring)
    {
        // Moves exactly the first four objects to the matching four positions, so both arrays need
        // at least four entries. Only the first tween carries the completion callback, so funname
        // runs once per group rather than four times.
        for (int a = 0; a < 4; a++)
        {
            if (a == 0)
            {
                if (funname != null)
                {
                    iTween.MoveTo(obj[a], iTween.Hash(
               "position", desPos[a],
               "islocal", false, "time",
               time,
               "type",
               type,
               "oncomplete", funname,
               "oncompletetarget", gameObject
             )
          );
                }
                else
                {
                    iTween.MoveTo(obj[a], iTween.Hash(
                         "position", desPos[a],
                         "islocal", false,
                         "time", time,
                         "type", type));
                }
            }
            else
            {
                iTween.MoveTo(obj[a], iTween.Hash(
                         "position", desPos[a],
                         "islocal", false,
                         "time", time,
                         "type", type));
            }
        }

    }

    #region  只是测试用的方法
    void ToolTest()
    {
    }
    void Text()
    {
    }
    private void fun1()
    {
        print("移动结束！");
    }
    private void Fun2(GameObject obj)
    {
        print("=Color结束！");
        obj.GetComponent<Image>().color = Color.black;

    }
    #endregion

    void Start()
    {
        // The order matters. iniCompoment must fill aSmall, aBig, aBigDes, aBigBack and aBigPos
        // before iniShanShuo resets them, and intResult must exist before any calculator press
        // reads input. myAudio is reassigned from this object's AudioSource last, which replaces
        // any value set in the Inspector.
        ini();
        iniCompoment();
        intResult = new int[9];
        indexNext = 0;
        iniBtn();
        iniShanShuo();
        IniPanleActive();
        ToolTest();
        myAudio = GetComponent<AudioSource>();
    }

    #region  视角切换
    /// <summary>
    /// Performs the same zoom-in as ScaleBtn but leaves indexScale unchanged, so ScaleBtn's next
    /// toggle depends only on its own count.
    /// </summary>
    public void FangDa()
    {
        iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 1));
        iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 1));
        StartScale();

    }
    public void SuoXiao()
    {
        iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(250, 0, 0), "islocal", true, "time", 1));
        iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1));
        initScale();
    }
    #endregion

    void openPanel(GameObject pal, bool il)
    {
        pal.SetActive(il);
    }
    void ToState(int to)
    {
        stateId = to;
    }

    #region  按钮事件
    void iniBtn()
    {
        stateId = 0;
        myBtn_Ani.onClick.AddListener(ToAniPanle);
        myBtn_Apply.onClick.AddListener(ToActivePanle);
        myBtn_AniBack.onClick.AddListener(AniBackEs);
        myBtn_ActiveBack.onClick.AddListener(ActiveBackEs);
    }
    void ToAniPanle()
    {
        // The calculator path also calls InitActivePanel, which clears leftovers from the previous
        // session and sets indexNext to 0 before the panel appears.
        ToState(1);
        FangDa();
        openPanel(panelani, true);
        CloseThings();
    }
    void ToActivePanle()
    {
        ToState(2);
        FangDa();
        CloseThings();
        InitActivePanel();
        openPanel(panelActive, true);
    }
    void AniBackEs()
    {
        // Clears the clip and stops every flash, tween and timeline step, then zooms out and
        // restores the menu objects; yanShiIni resets the caption so the next Test counts as a
        // first run.
        Playernone();
        StopShan();
        ToState(0);
        SuoXiao();
        OpenThings();
        openPanel(panelani, false);
        yanShiIni();
    }
    void ActiveBackEs()
    {
        StopShan();
        ToState(0);
        SuoXiao();
        openPanel(panelActive, false);
        // The Next button's second child holds its caption; it is reset here because NextEvents
        // switches it after the first cofactor.
        Nextbtn.transform.GetChild(1).GetComponent<Text>().text = "计算";
    }
    #endregion

    #region  演示动画
    public Text yanshiwenzi;
    int indexYanShi;
    void yanShiIni()
    {
        yanshiwenzi.text = "演示";
        indexYanShi = 0;
    }

    public void Test()
    {
        #region  演示

        // The first call after yanShiIni keeps the caption and increments indexYanShi; every later
        // call switches to the replay caption. Each call cancels any running timeline and resets
        // the elements first, so a replay starts from the original layout.
        if (indexYanShi == 0)
        {
            yanshiwenzi.text = "演示";
            indexYanShi++;
        }
        else
        {
            yanshiwenzi.text = "重播";
        }
        #endregion
        StopAllCoroutines();
        iniShanShuo();
        StartCoroutine(kaishi());
        PlayerMusic();
    }

    System.Collections.IEnumerator kaishi()
    {
        #region  内容演示精确
        // Timeline: reveal aniOpenThings 0..3 in half-second steps, show all small elements, run
        // the flash sequence, switch audio, move the big elements four at a time, then reveal 5..9
        // with long pauses that let the second and third clips play. Each yield return
        // StartCoroutine finishes its sub-sequence before the next step starts.
        aniOpenThings[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        aniOpenThings[1].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        aniOpenThings[2].SetActive(true);
        aniOpenThings[3].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        for (int a = 0; a < aSmall.Length; a++)
        {
            aSmall[a].gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        yield return StartCoroutine(shanStart());
        PlayTwo();
        yield return new WaitForSeconds(0.5f);
        aniOpenThings[4].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        yield return StartCoroutine(Moveh());
        yield return new WaitForSeconds(0.5f);
        aniOpenThings[5].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        aniOpenThings[6].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        aniOpenThings[7].SetActive(true);
        yield return new WaitForSeconds(8f);
        PlayThree();
        yield return new WaitForSeconds(5f);
        aniOpenThings[8].SetActive(true);
        yield return new WaitForSeconds(5f);
        aniOpenThings[9].SetActive(true);
        #endregion
    }
    System.Collections.IEnumerator Moveh()
    {
        for (int a = 0; a < 4; a++)
        {

            // Pass a flashes elements 4a..4a+3 together, waits 1.2 s, shows their copies in
            // aBigBack, and sends element 4a+k to destination 4k+a. Example: in pass 1, aBig 4, 5,
            // 6 and 7 go to aBigDes 1, 5, 9 and 13. The 2 s wait matches the 2 s tween, so the
            // next group starts after this one lands.
            aBig[a * 4].Shan();
            aBig[1 + a * 4].Shan();
            aBig[2 + a * 4].Shan();
            aBig[3 + a * 4].Shan();
            yield return new WaitForSeconds(1.2f);
            aBigBack[a * 4].gameObject.SetActive(true);
            aBigBack[1 + a * 4].gameObject.SetActive(true);
            aBigBack[2 + a * 4].gameObject.SetActive(true);
            aBigBack[3 + a * 4].gameObject.SetActive(true);


            MoveManyTo(new GameObject[]{
                aBig[a * 4].gameObject,
                aBig[1 + a * 4].gameObject,
                aBig[2 + a * 4].gameObject,
                aBig[3 + a * 4].gameObject },
                new Vector3[] {
                    aBigDes[a].transform.position,
                    aBigDes[4+a].transform.position,
                    aBigDes[8+a].transform.position,
               aBigDes[12+a].transform.position }, 2f);
            yield return new WaitForSeconds(2f);

        }

    }
    System.Collections.IEnumerator shanStart()
    {
        #region  第一组闪烁
        // Elements 0..7 flash one at a time: flash, wait 1 s, reveal the matching big element,
        // then wait EveryShanTime - 1. With the default 1.2 s, this group takes 9.6 s.
        for (int a = 0; a < 8; a++)
        {
            aSmall[a].Shan();
            yield return new WaitForSeconds(1f);
            aBig[a].gameObject.SetActive(true);
            yield return new WaitForSeconds(EveryShanTime - 1);

        }
        #endregion
        #region   第二间闪烁_跳转
        // Elements 8..11 flash and appear together as a single step.
        aSmall[8].Shan();
        aSmall[9].Shan();
        aSmall[10].Shan();
        aSmall[11].Shan();
        yield return new WaitForSeconds(1f);
        aBig[8].gameObject.SetActive(true);
        aBig[9].gameObject.SetActive(true);
        aBig[10].gameObject.SetActive(true);
        aBig[11].gameObject.SetActive(true);
        yield return new WaitForSeconds(EveryShanTime - 1);
        #endregion
        #region  第三间闪烁
        // Elements 12..15 go back to one at a time; with defaults the whole sequence is 8 + 1 + 4
        // steps of 1.2 s, or 15.6 s.
        for (int a = 12; a < 16; a++)
        {
            aSmall[a].Shan();
            yield return new WaitForSeconds(1f);
            aBig[a].gameObject.SetActive(true);
            yield return new WaitForSeconds(EveryShanTime - 1);

        }

        #endregion
    }
    void iniShanShuo()
    {
        // Hides all sixteen elements of each group and puts every big element back at its recorded
        // start, so a replay begins from the original layout even after Moveh has moved them.
        for (int a = 0; a < 16; a++)
        {
            aSmall[a].gameObject.SetActive(false);
            aBig[a].gameObject.SetActive(false);
            aBig[a].transform.position = aBigPos[a];
            aBigDes[a].gameObject.SetActive(false);
            aBigBack[a].gameObject.SetActive(false);
        }
        for (int a = 0; a < aniOpenThings.Length; a++)
        {
            aniOpenThings[a].SetActive(false);
        }
    }
    void iniCompoment()
    {
        //元素组
        aSmall = parentaSmall.GetComponentsInChildren<ar_shuxue_ShanShuoAndEvent>();
        // GetComponentsInChildren skips inactive objects by default, so this has to run in Start
        // before iniShanShuo hides the elements.
        aBigBack = parentaBigBack.GetComponentsInChildren<ar_shuxue_ShanShuoAndEvent>();
        // parentaBig must hold the sixteen big elements as children 0..15 and their destinations
        // as 16..31; start positions are recorded in world space to match the world-space moves.
        aBig = new ar_shuxue_ShanShuoAndEvent[16];
        aBigDes = new ar_shuxue_ShanShuoAndEvent[16];
        aBigPos = new Vector3[16];
        for (int a = 0; a < 16; a++)
        {
            aBig[a] = parentaBig.transform.GetChild(a).GetComponent<ar_shuxue_ShanShuoAndEvent>();
            aBigDes[a] = parentaBig.transform.GetChild(a + 16).GetComponent<ar_shuxue_ShanShuoAndEvent>();
            aBigPos[a] = aBig[a].transform.position;
        }
    }
    void ToRedResoveIma()
    {
        // Each element runs its flash coroutine on its own component, which this class's
        // StopAllCoroutines does not reach; Ini stops those coroutines and restores the starting
        // colour.
        for (int a = 0; a < 16; a++)
        {
            aBig[a].Ini();
            aSmall[a].Ini();
        }
    }
    public void StopShan()
    {
        // iTween.Stop() with no arguments halts every iTween in the scene, not only this panel's
        // moves.
        StopAllCoroutines();
        iniShanShuo();
        iTween.Stop();
        ToRedResoveIma();
    }
    #endregion

    #region  Music

    public AudioSource myAudio;
    public AudioClip[] yiciSounds;
    int CountSound;

    public void Playernone()
    {
        myAudio.clip = null;

    }
    public void PlayerMusic()
    {
        PlayOne();
    }



    void PlayOne()
    {
        // yiciSounds needs at least three clips: index 0 at the start of Test, 1 after the
        // flashes, and 2 near the end of kaishi.
        myAudio.clip = yiciSounds[0];
        myAudio.Play();
    }
    void PlayTwo()
    {
        myAudio.clip = yiciSounds[1];
        myAudio.Play();
    }
    void PlayThree()
    {
        myAudio.clip = yiciSounds[2];
        myAudio.Play();
    }
    #endregion


    #region   需要算法
    public GameObject inputParent;
    public Sprite inputDefault, inputClick;

    public GameObject resultParentone;
    public GameObject resultParenttwo;
    public GameObject resultParentthree;
    InputField[] input;
    /// <summary>
    /// Nine cells holding the matrix entries row by row; GetInput, ChangeInputValue and
    /// ChangeAllSprite all index them as 0..8.
    /// </summary>
    WxlKeyboardItem[] inputKeys;
    Text[] resultOne;
    Text[] resultTwo;
    /// <summary>
    /// Highlight images beside the cofactor texts; ChangeAllSprite shows only the one for the
    /// current index.
    /// </summary>
    Image[] resultTwoBg;
    Text[] resultThree;

    public Text detA;

    #region  方法

    /// <summary>
    /// Integers read from the cells by GetInput, created with nine slots in Start; every
    /// determinant and cofactor shown is computed from them.
    /// </summary>
    int[] intResult;
    public GameObject deat0;
    public GameObject deat1;
    #endregion
    public Text resultJieGuo;

    public Button clearbtn;
    public Button Nextbtn;
    public GameObject fuhao;
    /// <summary>
    /// Selects which cofactor the next valid NextEvents press shows, cycling through 0..8.
    /// </summary>
    int indexNext;
    /// <summary>
    /// 左上角吧值填入左下角
    /// </summary>
    void TopRightGetValue()
    {
        // Copies the accepted matrix into the display grid and shows its determinant; NextEvents
        // later branches on this detA text.
        for (int a = 0; a < resultOne.Length; a++)
        {
            resultOne[a].text = intResult[a].ToString();
        }
        int sum = JiSuanDetA(intResult);
        detA.text = sum.ToString();
    }
    void ChangeInputValue()
    {
        for (int a = 0; a < inputKeys.Length; a++)
        {
            // Writes the parsed integers back, so a cell typed as "3.7" now shows 3, the value the
            // calculation actually used.
            inputKeys[a].SetValue(intResult[a].ToString());
        }
    }
    public void ClearEventsInActive()
    {
        InitActivePanel();
        DETA.text = string.Empty;
    }

    void InitActivePanel()
    {
        for (int a = 0; a < inputKeys.Length; a++)
        {
            inputKeys[a].ReshInput();
            inputKeys[a].GetComponent<Image>().sprite = inputDefault;
        }
        for (int a = 0; a < resultOne.Length; a++)
        {
            resultOne[a].text = string.Empty;
        }
        for (int a = 0; a < resultTwo.Length; a++)
        {
            resultTwo[a].text = string.Empty;
        }
        for (int a = 0; a < resultTwoBg.Length; a++)
        {
            resultTwoBg[a].gameObject.SetActive(false);
        }
        for (int a = 0; a < resultThree.Length; a++)
        {
            resultThree[a].text = string.Empty;
        }
        resultJieGuo.text = string.Empty;
        resultJieGuo.gameObject.SetActive(false);
        detA.text = string.Empty;
        fuhao.gameObject.SetActive(false);
        // Resetting indexNext makes the next press start again from the first cofactor.
        indexNext = 0;

    }
    void GetInput()
    {
        for (int a = 0; a < inputKeys.Length; a++)
        {
            // A failed cell is stored as 666 instead of stopping the loop, so the range check in
            // NextEvents catches it.
            intResult[a] = InputDo(inputKeys, a);
        }
    }
    int InputDo(WxlKeyboardItem[] ifl, int index)
    {
        int value = ToInt(ifl[index].Value.ToString());
        if (value != 666)
        {
            Debug.Log("数字转换成功");
            return value;
        }
        else
        {
            Debug.Log("数字转换失败");
            OpenHint();
            return 666;
        }
    }
    /// <summary>
    /// 计算出所有矩阵
    /// </summary>
    void CaculateAllNiXuShu()
    {
        // Fills all nine cofactor texts at once, whereas NextEvents reveals them one per press
        // through CaculateNiXuShuIndex.
        for (int a = 0; a < 9; a++)
        {
            int jiedian = JiSuanJuZhen(intResult, a);
            resultTwo[a].text = jiedian.ToString();
        }
    }

    void CaculateNiXuShuIndex(int index)
    {
        int jiedian = JiSuanJuZhen(intResult, index);
        resultTwo[index].text = jiedian.ToString();
    }

    void CaculateRightBottom(int index)
    {
        #region MyRegion
        int[] jiedian = JiSuanNiXuJuZhen(intResult, index);
        // The Text cells get a, b, c, d from the {a, d, b, c} array, so they read as the 2×2 minor
        // row by row. resultJieGuo shows the minor without the (-1)^(row+column) sign; fuhao,
        // shown for odd indexes, supplies it. Example: matrix {1,2,3, 4,5,6, 7,8,10} at index 1
        // gives array {4,10,6,7}, cells 4 6 / 7 10 and minor 40 − 42 = -2, while resultTwo[1] gets
        // the cofactor 2.
        resultThree[0].text = jiedian[0].ToString();
        resultThree[1].text = jiedian[2].ToString();
        resultThree[2].text = jiedian[3].ToString();
        resultThree[3].text = jiedian[1].ToString();
        // With the {a, d, b, c} layout, jiedian[0]*jiedian[1] - jiedian[2]*jiedian[3] is the
        // a*d - b*c computed in JiSuanJuZhen.
        int num = jiedian[0] * jiedian[1] - jiedian[2] * jiedian[3];
        resultJieGuo.text = num + "";
        resultJieGuo.gameObject.SetActive(true);
        #endregion
    }
    #endregion
    /// <summary>
    /// 开启提示窗口
    /// </summary>
    public void OpenHint()
    {
        StartCoroutine(occurHint());
    }

    #region  算法初始化
    /// <summary>
    /// 初始化过程组件
    /// </summary>
    void IniPanleActive()
    {
        // These lists come in hierarchy order, which must match the row-by-row index order used by
        // the calculations.
        inputKeys = inputParent.GetComponentsInChildren<WxlKeyboardItem>();
        resultOne = resultParentone.GetComponentsInChildren<Text>();
        resultTwo = resultParenttwo.GetComponentsInChildren<Text>();
        resultTwoBg = resultParenttwo.GetComponentsInChildren<Image>();
        resultThree = resultParentthree.GetComponentsInChildren<Text>();
        Nextbtn.onClick.AddListener(NextEvents);
        clearbtn.onClick.AddListener(ClearEventsInActive);

        fuhao.gameObject.SetActive(false);
    }

    public void NextEvents()
    {
        // On a valid press: write back the parsed values and show the matrix and its determinant;
        // then, only for a nonzero determinant, show cofactor and minor number indexNext and
        // advance it.
        GetInput();
        if (IsIntArray(intResult))
        {
            ChangeInputValue();
            TopRightGetValue();

            // A zero determinant means there is no inverse: deat0 is shown and indexNext stays
            // where it is. Comparing text works because an int 0 prints as "0".
            if (detA.text == "0")
            {
                deat0.SetActive(true);
                deat1.SetActive(false);
            }
            else if (detA.text != "0")
            {
                DETA.text = detA.text;
                deat0.SetActive(false);
                deat1.SetActive(true);

                CaculateNiXuShuIndex(indexNext);
                CaculateRightBottom(indexNext);
                ChangeAllSprite(indexNext);

                // Odd indexes are exactly the entries whose cofactor sign is -1, so fuhao appears
                // only for them.
                if (indexNext == 1 || indexNext == 3
                || indexNext == 5 || indexNext == 7)
                {
                    fuhao.SetActive(true);
                }
                else if (indexNext == 0 || indexNext == 2
                         || indexNext == 4 || indexNext == 6
                         || indexNext == 8)
                {
                    fuhao.SetActive(false);
                }
                // The caption is chosen before indexNext advances: the press that shows cofactor 0
                // keeps the first caption, and later presses show the next-step caption. After
                // index 8, % 9 wraps back to 0.
                if (indexNext == 0)
                {
                    Nextbtn.transform.GetChild(1).GetComponent<Text>().text = "计算";
                }
                else
                {
                    Nextbtn.transform.GetChild(1).GetComponent<Text>().text = "下一个";
                }
                indexNext++;
                indexNext %= 9;
            }
        }
        else
        {
            // Each out-of-range cell is reset so that only those need retyping;
            // ReturnArrayIndexYiCi returns 100 for cells that passed.
            for (int a = 0; a < 9; a++)
            {
                int index = ReturnArrayIndexYiCi(intResult, a);

                if (index != 100)
                {
                    inputKeys[index].ReshInput();
                }
                else
                {
                    OpenHint();
                }
            }
            OpenHint();
        }
    }

    void ChangeAllSprite(int index)
    {
        // Highlights cell index and its cofactor background and resets the other eight; index must
        // be 0..8, and both lists need nine entries.
        inputKeys[index].GetComponent<Image>().sprite = inputClick;
        for (int a = 0; a < 9; a++)
        {
            if (a != index)
            {
                inputKeys[a].GetComponent<Image>().sprite = inputDefault;
            }
        }
        for (int a = 0; a < 9; a++)
        {
            if (a != index)
            {
                resultTwoBg[a].gameObject.SetActive(false);
            }
            else
            {
                resultTwoBg[a].gameObject.SetActive(true);

            }
        }
    }
    #endregion
}
