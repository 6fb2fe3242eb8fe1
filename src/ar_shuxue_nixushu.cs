/*
 * Runs an inversion-count exercise over nine number keys. Each Play press checks the key at
 * intIndex as a whole number from 1 to 99. A valid entry re-reads all nine keys, recomputes for
 * each position how many earlier entries are larger, shows the current key and its count,
 * recolours the keys and advances intIndex; the ninth entry also writes the sum T. An invalid
 * entry is cleared and a hint shows for 1.5 seconds. ClearNum resets everything, and ScaleBtn
 * toggles the panel between an enlarged and a normal layout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ar_shuxue_nixushu : MonoBehaviour
{
    //逆序数 
    /// <summary>
    /// 定义9-InputField
    /// </summary>
    public InputField[] myField;
    /// <summary>
    /// 得到 的 数--返回值 为对应凭单的结果
    /// </summary>
    public Text[] keys;
    //控制select的Button
    public Button myBtn_Play, myBtn_Clear;
    /// <summary>
    /// 0为 凭单数字 1;为对应返回值  2为 逆序数 所代表的文本框
    /// </summary>
    public Text[] myText;

    private int indexCount;//计数器
    public int[] resultNum;
    private float[] Result;//储存用户输入的数据

    public Sprite[] BtnColor;
    public Sprite[] PlayColor;//播放器颜色组   透明 显示

    //播放器控制量 0停止 1播放
    private int btnPlay = 0;

    public AudioSource bgSounds;
    private int intIndex = 0;
    //===缩放栏目===
    public GameObject PanelHintWindows;//首次添加是个对象，提示语句windows
    public Transform panel;
    public Text[] close;
    public GameObject ScaleBg;
    public Transform one, Two;
    private int indexScale;

    void Start()
    {
        
        ini();
        myBtn_Play.onClick.AddListener(BtnEvent);
        myBtn_Clear.onClick.AddListener(ClearNum);
    }
    // Use this for initialization
    void OnEnable()
    {
        // Plays the background clip on each enable; OnEnable also runs before Start on the first
        // one.
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }
    /// <summary>
    /// 判断Key是否在范围内  string.text
    /// </summary>
    /// <returns><c>true</c>, if range was ised, <c>false</c> otherwise.</returns>
    /// <param name="num">Number.</param>
    private bool IsInt(int num)
    {
        // Accepts 1 to 99 inclusive; 0 is rejected, which also catches text that int.TryParse
        // could not read.
        if (num > 0 && num < 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    ///初始化数据
    /// </summary>
    private void ini()
    {
        btnPlay = 0;//播放器加载
        indexScale = 0;
        // Replaces the inspector buttons with the active scene objects named PlayBtn and Clear;
        // Start adds its listeners afterwards, to the buttons found here.
        myBtn_Play = GameObject.Find("PlayBtn").GetComponent<Button>();
        myBtn_Clear = GameObject.Find("Clear").GetComponent<Button>();
        intIndex = 0;
        // Sized for nine positions, so keys must hold at least nine entries.
        resultNum = new int[9];
        Result = new float[9];
    }
    //比较index 的数 与全体 数
    public int CompareTo(int index, float[] num)
    {
        int tempNum = 0;
        //1. 先取出index对应的
        //2. 让num数组对应的数 和index 的数相比较，如果值更小则加一，否则 无操作
        if (num.Length > 0)
        {
            for (int i = index; i > -1; i--)//键盘数组左到右
            {
                if (num[index].CompareTo(num[i]) == -1)
                {
                    tempNum++;
                }
            }
            return tempNum;
        }
        return 0;
    }

    /// <summary>
    /// 控制text的数据变化；) 
    /// 上传凭单数据；）
    /// </summary>
    /// <param name="index">0~8</param>
    private void BtnClick(int index)
    {

        int data = 9;//将数据存入float 
        for (int i = 0; i < 9; i++)
        {
            // Empty or unreadable keys become 0, so a slot not yet filled counts every earlier
            // positive entry as larger.
            Result[i] = Tofloat(keys[i].text);
        }

        for (int i = 0; i < data; i++)
        {
            resultNum[i] = CompareTo(i, Result);
        }

        myText[0].text = keys[index].text;
        // myText[1] and myText[2] receive the same count.
        myText[1].text = CompareTo(index, Result).ToString();
        myText[2].text = CompareTo(index, Result).ToString();
    }
    /// <summary>
    /// 将字符串转化为浮点数，转化失败返回0
    /// </summary>
    /// <returns>The to float.</returns>
    /// <param name="num">Number.</param>
    private float Tofloat(string num)
    {

        // Convert.ToSingle follows the current culture; any format or overflow exception yields 0.
        try
        {
            float value = System.Convert.ToSingle(num);
            return value;
        }
        catch (System.Exception)
        {
            return 0;
        }
    }
    /// <summary>
    /// 用来判断得出的数，即多少个不为0的数
    /// </summary>
    /// <returns>The number.</returns>
    private int GetNum()
    {
        int knum = 0;
        for (int i = 0; i < 9; i++)
        {
            if (keys[i].text == null && float.Parse(keys[i].text) == 0)
            {
                break;
            }
            else
            {
                knum++;
            }
        }
        Debug.Log("得到的顺序为+" + knum);
        return knum;
    }

    #region 按钮响应
    /// <summary>
    /// 按钮响应 和
    /// 根据判定条件 返回对应已改变条件的 某些文本框内容
    /// </summary>
    private void BtnEvent()
    {
        //==点击，是否触发改变光

        //==判定数据是否合法 是返回true//判定是否符合逻辑
        int currentNum;
        //返回判定数据是否为数 //即是否为空 若为空则重新布置使其 为0
        int.TryParse(keys[intIndex].text, out currentNum);
        // int.TryParse leaves currentNum at 0 when the text is empty or not an integer, such as
        // 2.5, so those entries fail the range check just like out-of-range numbers.
        if (IsInt(currentNum))
        {
            //==播放器数据 控制
            myBtn_Play.GetComponent<Image>().sprite = PlayColor[0];
            myBtn_Clear.GetComponent<Image>().sprite = PlayColor[1];
            //=============

            BtnClick(intIndex);//跟新数据
            ChangeSprite(intIndex);//点击更改按钮颜色
            // Only the ninth entry shows the sum; earlier entries blank both sum lines.
            if (intIndex == 8)
            {
                ConsoleResultGai(intIndex);
            }
            else
            {
                myText[4].text = string.Empty;
                myText[5].text = string.Empty;
            }
            // Wraps from 8 back to 0, so the press after a full row re-checks the first key.
            intIndex++;
            intIndex %= 9;
        }
        else
        {
            // The rejected key is cleared and intIndex stays put, so the next press checks the
            // same key.
            keys[intIndex].text = string.Empty;
            if (intIndex < 0)
            {
                intIndex = 0;
            }
            StartCoroutine(occurHint());
        }
    }
    /// <summary>
    /// 提示语句产生
    /// </summary>
    /// <returns>The hint.</returns>
    IEnumerator occurHint()
    {
        PanelHintWindows.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        PanelHintWindows.SetActive(false);
    }
    /// <summary>
    /// 改变按钮颜色
    /// </summary>
    /// <param name="index">Index.</param>
    private void ChangeSprite(int index)
    {
        //当前输入之前的字符变色
        for (int i = 0; i < index; i++)
        {
            // Keys before index get BtnColor[0], the current one BtnColor[1] and those after it
            // BtnColor[2], so BtnColor needs three sprites; each Image is searched from the key's
            // own object upward through its parents.
            keys[i].GetComponentInParent<Image>().sprite = BtnColor[0];
        }

        keys[index].GetComponentInParent<Image>().sprite = BtnColor[1];

        //当前输出之后的字符变
        for (int i = 8; i > index; i--)
        {
            keys[i].GetComponentInParent<Image>().sprite = BtnColor[2];
        }
    }
    /// <summary>
    /// 改变经办结果
    /// </summary>
    /// <returns>The results.</returns>
    IEnumerator Consoleresult()
    {
        int tempResult = resultNum[0];
        myText[4].text = null;
        myText[5].text = null;
        yield return new WaitForSeconds(0.2f);

        myText[4].text = "T=";
        yield return new WaitForSeconds(0.2f);
        for (int i = 1; i < 9; i++)
        {
            myText[4].text += "+" + CompareTo(i, Result);
            tempResult += resultNum[i];

            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.2f);
        myText[5].text = " =" + tempResult;
    }

    private void ConsoleResultGai(int index)
    {
        // Builds the sum text from resultNum[0..index]; counts 0, 1, 1 followed by six zeros give
        // T=0+1+1+0+0+0+0+0+0 and " =2".
        int tempResult = resultNum[0];
        myText[4].text = "T=" + resultNum[0];
        for (int i = 1; i < (index + 1); i++)
        {
            myText[4].text += "+" + resultNum[i];
            tempResult += resultNum[i];
        }

        if (index == 8)
        {
            myText[5].text = " =" + tempResult;
        }
    }
    #endregion 外部按钮调用方法
    /// <summary>
    /// 清空text.index始终 为0
    /// </summary>
    private void ClearNum()
    {

        // Swaps the two button sprites back and blanks every key and every result line except
        // myText[3], so myText needs at least six entries.
        myBtn_Play.GetComponent<Image>().sprite = PlayColor[1];
        myBtn_Clear.GetComponent<Image>().sprite = PlayColor[0];
        //player按钮颜色的变化
        for (int i = 0; i < 9; i++)
        {
            keys[i].GetComponentInParent<Image>().sprite = BtnColor[2];
            keys[i].text = string.Empty;
        }
        intIndex = 0;
        myText[0].text = null;
        myText[1].text = null;
        myText[2].text = null;
        myText[4].text = null;
        myText[5].text = null;

    }
    /// <summary>
    ///缩小初始化
    /// </summary>
    private void initScale()
    {
        ScaleBg.SetActive(false);
        for (int i = 0; i < close.Length; i++)
        {
            close[i].gameObject.SetActive(true);
        }
        panel.GetComponent<Image>().enabled = true;
    }
    /// <summary>
    /// 缩小栏目开启
    /// </summary>
    private void StartScale()
    {
        ScaleBg.SetActive(true);
        for (int i = 0; i < close.Length; i++)
        {
            close[i].gameObject.SetActive(false);

        }
        panel.GetComponent<Image>().enabled = false;
    }
    public void ScaleBtn()
    {
        // indexScale alternates 1, 0, 1, and ini sets it to 0, so the first press enlarges: it
        // moves the panel to the local origin at scale 1.2 over one second, shows ScaleBg and
        // hides the close texts and the panel image. The next press moves it to local x 250 at
        // scale 1 and restores them.
        indexScale++;
        indexScale %= 2;
        if (indexScale == 1)
        {
            iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 1));
            iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "time", 1));
            StartScale();
        }
        else if (indexScale == 0)
        {
            iTween.MoveTo(panel.gameObject, iTween.Hash("position", new Vector3(250, 0, 0), "islocal", true, "time", 1));
            iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1));
            initScale();
        }
    }
}
