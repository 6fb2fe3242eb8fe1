/*
 * Converts a number typed in base 2, 8, 10 or 16 into all four bases, and on request animates the
 * written working for one target base in a separate panel. A top row of four toggles sets the
 * input base (m_InputState and DingNum). The convert button parses m_Input.text to a decimal
 * value, which must lie in 0–255, and splits it into the integer part m_Zheng and the fraction
 * m_Xiao. It then fills m_Show[0..3] with the binary, octal, decimal and hex forms. A side row of
 * four toggles picks the target base (CeNum); SetConversionTypeState chooses a working method from
 * the base pair, a step builder clones text rows into m_GuoChengList (integer part) and
 * m_GuoChengListX (fraction), and a coroutine reveals them half a second apart. The side toggles
 * do nothing until one conversion has run, because only SetInputNumber sets m_GuoChengCanDo.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using WXLLibs;


public class ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 : MonoBehaviour {
    #region Public Var
    /// <summary>
    /// Input text field. ShowNumber, InitGuoChengMianBan and GuoChengShow each read its current
    /// text, so each uses whatever is typed at that moment.
    /// </summary>
    public Text m_Input;
    /// <summary>
    /// The input as typed, shown in the input base's own slot of m_Show. JiSuanCtrl sets it, TiShi
    /// and an out-of-range value clear it, and CaculateOriginalText cuts its fraction to four
    /// characters.
    /// </summary>
    public string originalText;
    public GameObject m_DingToggle;
    /// <summary>
    /// Input base chosen on the top toggles (2, 8, 10 or 16). It stays 0 until one is clicked, and
    /// SetConversionTypeState maps 0 to Normal.
    /// </summary>
    public int DingNum;
    /// <summary>
    /// Target base chosen on the side toggles; together with DingNum it decides m_ConversionType.
    /// </summary>
    public int CeNum;
    public Sprite m_Ding1;
    public Sprite m_Ding2;
    public GameObject m_CeToggle;
    public Sprite m_Ce1;
    public Sprite m_Ce2;
    /// <summary>
    /// Results in a fixed order: index 0 binary, 1 octal, 2 decimal, 3 hex. The side toggle
    /// children and the index passed to ShowResult(int, int) follow the same order.
    /// </summary>
    public Text[] m_Show = new Text[4];
    public GameObject[] m_GuoCheng;
    /// <summary>
    /// Shows m_InputNumber, the decimal value of the input, on each convert click.
    /// </summary>
    public Text m_ShiJi;
    /// <summary>
    /// Shown while the working panel is closed; the side toggles hide it and the panel's Close
    /// button shows it again.
    /// </summary>
    public GameObject m_Back;
    /// <summary>
    /// Template rows that CreateText clones, m_ZhengShu for integer-part steps and m_XiaoShu for
    /// fraction steps; the clones become siblings of the template.
    /// </summary>
    public Text m_ZhengShu;
    public Text m_XiaoShu;
    /// <summary>
    /// Title of the working panel: the input as shown in its own base's slot of m_Show. Most step
    /// builders read their digits from this text, not from m_Input.
    /// </summary>
    public Text m_GuoChengTitle;
    /// <summary>
    /// One-line result of the working panel, written by ShowResult(int, int) and overwritten by
    /// N16To8 and N8To16.
    /// </summary>
    public Text m_GuoChengJieGuo;
    /// <summary>
    /// Root of the working panel; its child named "Close" gets the listener from CloseGuoChengBg.
    /// </summary>
    public GameObject m_GuoChengTu;
    /// <summary>
    /// Stays false until SetInputNumber runs, so the side toggles ignore clicks before the first
    /// conversion.
    /// </summary>
    private bool m_GuoChengCanDo;
    public float Result;
    /// <summary>
    /// Working method for the current input/target pair, set by SetConversionTypeState and read by
    /// ShowGuoZhengGai.
    /// </summary>
    public ConversionType m_ConversionType;
    public Button m_ZhuanHua;
    /// <summary>
    /// Needs at least three entries. ShowResult shows all three in turn, ShowResultWithoutArrow
    /// shows only index 2, and InitGuoChengpanel hides all three before each reveal.
    /// </summary>
    public GameObject[] m_AllResultObj;
    /// <summary>
    /// Shown together when the input text contains a point and hidden otherwise, by
    /// ZhengPanerlQieHuan.
    /// </summary>
    public GameObject[] GameObject;
    /// <summary>
    /// ShowGuoZhengGai runs GuoZheng and GuoXiao for Normal, GetNum3 for SanHeYi, GetNum4 for
    /// SiHeYi and WeiShuChenFa for JieChen. YiDeDuo uses EightToTwo or OneToFour2, and the last two
    /// values use N8To16 and N16To8.
    /// </summary>
    public enum ConversionType {
        Normal,
        SanHeYi,
        SiHeYi,
        JieChen,
        YiDeDuo,
        N8To16,
        N16To8
    }
    #endregion

    #region ----------Private Var----------
    /// <summary>
    /// Digit buffer. The10ChangeTo2X, The10ChangeTo8X and The10ChangeTo16X each fill it and hand it
    /// to GetResultX, which empties it, so no digits carry over from one call to the next.
    /// </summary>
    private List<int> m_ResultX = new List<int>();
    /// <summary>
    /// Builder reused by GetResultX; its length is reset to 0 at the start of each call.
    /// </summary>
    private StringBuilder m_StringResultX = new StringBuilder();
    /// <summary>
    /// Starts as The10, matching the ShowCeBtn(2) call in Init that blocks the decimal side toggle
    /// at start.
    /// </summary>
    private InputState m_InputState = InputState.The10;
    /// <summary>
    /// Parsed input rounded to four decimal places. It is shown in m_ShiJi and used as the decimal
    /// result when the input base is not 10.
    /// </summary>
    private double m_InputNumber;
    /// <summary>
    /// m_Zheng is the integer part and m_Xiao the fraction (rounded to four places) of the parsed
    /// input. SetInputNumber writes both, and the display methods and step builders read them.
    /// </summary>
    private int m_Zheng;
    private double m_Xiao;
    /// <summary>
    /// Copies written together with m_Zheng and m_Xiao by SetInputNumber and reset by InitData.
    /// </summary>
    private int ZhengOriginal;
    private double XiaoOriginal;
    /// <summary>
    /// Cloned rows for the integer working and, on the next line, for the fraction working. Each
    /// step builder destroys the previous rows before adding new ones.
    /// </summary>
    private List<GameObject> m_GuoChengList = new List<GameObject>();
    private List<GameObject> m_GuoChengListX = new List<GameObject>();
    /// <summary>
    /// Error tip. While it is active, JiSuanCtrl leaves originalText alone and TiShi does nothing.
    /// </summary>
    public GameObject m_TiShi;
    #endregion
    /// <summary>
    /// Colour used in the rich-text tags that QuTop0 puts around leading zeros. N16To8, N8To16 and
    /// QuTop02 compare against tags built from this same field, so a change here keeps them in
    /// step.
    /// </summary>
    public string ColorId ="#FF83FA"; //color=# FF83FA


    /// <summary>
    /// Turns the digits in m_ResultX into text, with 10 to 15 written as the letters A to F, then
    /// clears the list. Digits 1, 0, 11 give "10B". A value above 15 adds nothing, because the
    /// switch has no matching case.
    /// </summary>
    private string GetResultX() {
        m_StringResultX.Length = 0;
        foreach (int i in m_ResultX) {
            if (i >= 10) {
                switch (i) {
                    case 10:
                        m_StringResultX.Append("a".ToUpper());
                        break;
                    case 11:
                        m_StringResultX.Append("b".ToUpper());
                        break;
                    case 12:
                        m_StringResultX.Append("c".ToUpper());
                        break;
                    case 13:
                        m_StringResultX.Append("d".ToUpper());
                        break;
                    case 14:
                        m_StringResultX.Append("e".ToUpper());
                        break;
                    case 15:
                        m_StringResultX.Append("f".ToUpper());
                        break;
                }
            }
            else
                m_StringResultX.Append(i.ToString());
        }
        // Clearing here leaves the buffer empty for the next The10ChangeToNX call.
        m_ResultX.Clear();
        return m_StringResultX.ToString();
    }

    /// <summary>
    /// Maps the pair (DingNum, CeNum) to a method. From 2: 8 gives SanHeYi, 16 gives SiHeYi, 10
    /// gives JieChen. From 8: 2 gives YiDeDuo, 10 gives JieChen, 16 gives N8To16. From 16: 8 gives
    /// N16To8, 2 gives YiDeDuo, 10 gives JieChen. Every other pair, including every pair from base
    /// 10 and the unset DingNum 0, gets Normal.
    /// </summary>
    private void SetConversionTypeState() {
        #region 根据对应 ListIndex 切换种类
        if (DingNum == 2) {
            if (CeNum == 8) {
                m_ConversionType = ConversionType.SanHeYi;
            } else if (CeNum == 16) {
                m_ConversionType = ConversionType.SiHeYi;
            } else if (CeNum == 10) {
                m_ConversionType = ConversionType.JieChen;
            } else {
                m_ConversionType = ConversionType.Normal;
            }
        } else if (DingNum == 8) {
            if (CeNum == 2) {
                m_ConversionType = ConversionType.YiDeDuo;
            } else if (CeNum == 10) {
                m_ConversionType = ConversionType.JieChen;
            } else if (CeNum == 16) {
                m_ConversionType = ConversionType.N8To16;
            } else {
                m_ConversionType = ConversionType.Normal;
            }
        } else if (DingNum == 16) {
            if (CeNum == 8) {
                m_ConversionType = ConversionType.N16To8;
            } else if (CeNum == 2) {
                m_ConversionType = ConversionType.YiDeDuo;
            } else if (CeNum == 10) {
                m_ConversionType = ConversionType.JieChen;
            } else {
                m_ConversionType = ConversionType.Normal;
            }
        } else {
            m_ConversionType = ConversionType.Normal;
        }
        #endregion
    }

    /// <summary>
    /// Adds the convert button listener. Init calls this once; each extra call would add another
    /// listener, and ShowNumber would then run once per listener on each click.
    /// </summary>
    private void InitBtn() {
        m_ZhuanHua.onClick.AddListener(() => {
            WXLLibs.Debuger.Log("开始转化");
            ShowNumber();
        });
    }

    /// <summary>
    /// Keeps at most four characters after the first point, so "101.110101" becomes "101.1101".
    /// Shorter fractions and text without a point are left unchanged.
    /// </summary>
    private void CaculateOriginalText() {
        if (originalText != null) {
            string[] data = originalText.Split('.');
            if (data.Length > 1 && data[1].Length > 4) {
                data[1] = data[1].Substring(0,4);
                originalText = data[0]+"."+data[1];
            }
        }
        
    }

    /// <summary>
    /// Runs on the convert button. It parses the input first, then starts four coroutines from
    /// IEnumeratorHelper.WaitForDoSomeThing with delays 0, 0.5, 1 and 1.5 that fill m_Show[0] to
    /// m_Show[3]. Each slot shows originalText as typed when it matches the input base, and a value
    /// built from m_Zheng and m_Xiao otherwise.
    /// </summary>
    private void ShowNumber() {
        // JiSuanCtrl returns the decimal value as text ("0" when out of range) and SetInputNumber
        // splits it. A parse failure in the base 2, 8 or 16 converters is rethrown, and ShowNumber
        // ends at this line.
        SetInputNumber((JiSuanCtrl(m_InputState, m_Input.text)));
        //123 100.123
        m_ShiJi.text = m_InputNumber.ToString();
        // Runs after JiSuanCtrl has stored the typed text, so the input base's own slot shows at
        // most four fraction characters, the same count the computed fractions are built from.
        CaculateOriginalText();
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0, () => {
            if (m_InputState != InputState.The2) {
                // The fraction is expanded to four binary digits and passed through Qu_0, then
                // joined to the binary integer. GetDian adds the point only when m_Xiao is not
                // zero and the fraction text is not empty, so 5.0 shows as "101" with no point.
                string data = Qu_0(The10ChangeTo2X(m_Xiao));
                WXLLibs.Debuger.Log("得到的结果依次是-" +m_Xiao+ "-"+ The10ChangeTo2X(m_Xiao)+"-" + data);
                m_Show[0].text = The10ChangeTo2(m_Zheng) +GetDian(data)+ data;
            } else {
                // Binary input: the slot shows the typed text, with its fraction already cut to
                // four characters.
                m_Show[0].text = originalText;
                WXLLibs.Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(.5f, () => {
            if (m_InputState != InputState.The8) {
                // Octal fraction digits come from The10ChangeTo8X; m_Xiao 0.5 gives "4000" before
                // Qu_0.
                string data = Qu_0(The10ChangeTo8X(m_Xiao));
                WXLLibs.Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo8X(m_Xiao) + "-" + data);
                m_Show[1].text = The10ChangeTo8(m_Zheng) +GetDian(data)+ data;
            } else {
                m_Show[1].text = originalText;
                WXLLibs.Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () => {
            if (m_InputState != InputState.The10) {
                // For a non-decimal input the decimal slot is the parsed number itself, already
                // rounded to four places.
                m_Show[2].text = m_InputNumber.ToString();
            } else {
                m_Show[2].text = originalText;
                WXLLibs.Debuger.Log("得到的结果依次是-"+ originalText);
            }
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.5f, () => {
            if (m_InputState != InputState.The16) {
                // Hex fraction digits come from The10ChangeTo16X; m_Xiao 0.5 gives "8000" before
                // Qu_0, and digits 10 to 15 appear as letters.
                string data = Qu_0(The10ChangeTo16X(m_Xiao));
                WXLLibs.Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo16X(m_Xiao) + "-" + data);
                m_Show[3].text = The10ChangeTo16(m_Zheng) +GetDian(data)+ data;
            } else {
                m_Show[3].text = originalText;
                WXLLibs.Debuger.Log("得到的结果依次是-" + originalText);
            }
        }));
    }

    /// <summary>
    /// Converts the typed text to a decimal string in the chosen base. The 0–255 check is made on
    /// the converted value, so binary "11111111" and hex "FF" pass it.
    /// </summary>
    private string JiSuanCtrl(InputState _State, string _Data) {
        double data = 0;
        double judgeData = 0;
        switch (_State) {
            case InputState.The2:
                data = The2ChangeTo10X(_Data);
                break;
            case InputState.The8:
                data = The8ChangeTo10X(_Data);
                break;
            case InputState.The10:
                data = The10ChangeTo10(_Data);
                break;
            case InputState.The16:
                data = The16ChangeTo10X(_Data);
                break;
        }
        judgeData = data;
        // A failed decimal parse returns 0 from The10ChangeTo10 and passes this test. TiShi has
        // already activated m_TiShi by then, so originalText keeps the empty value TiShi gave it.
        if (judgeData <= 255 && judgeData >= 0) {
            if (_Data != null && !m_TiShi.activeInHierarchy) {
                originalText = _Data;
                WXLLibs.Debuger.Log("输入的数字是+=====" + originalText);
            }
            return data.ToString();
        }
        // Out of range: the tip shows, originalText is cleared and "0" is returned, so the rest of
        // the conversion works on zero.
        TiShi();
        originalText = string.Empty;
        return 0.ToString();
    }

    /// <summary>
    /// Adds a listener to the child named "Close" of m_GuoChengTu that hides the panel and shows
    /// m_Back again. Init calls this once; the side toggles hide m_Back when they open the panel.
    /// </summary>
    public void CloseGuoChengBg() {
        m_GuoChengTu.gameObject.transform.Find("Close").gameObject.GetComponent<Button>().onClick.AddListener(() => {
            m_GuoChengTu.gameObject.SetActive(false);
            m_Back.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Builds the rows for the chosen target base through ShowGuoZhengGai, which starts a reveal
    /// coroutine itself. This switch then starts a second reveal of the same kind over the same
    /// lists.
    /// </summary>
    private void ShowGuoCheng(int _Data) {
        ShowGuoZhengGai(m_Zheng, _Data);
        switch (m_InputState) {
            case InputState.The2:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The8:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The10:
                StartCoroutine(ShowResult());
                break;
            case InputState.The16:
                StartCoroutine(ShowResultWithoutArrow());
                break;
        }
    }

    /// <summary>
    /// Reveal for decimal input. Integer rows appear half a second apart, then m_AllResultObj[0],
    /// the fraction rows, m_AllResultObj[1] and finally m_AllResultObj[2], with half-second pauses
    /// between stages.
    /// </summary>
    private IEnumerator ShowResult() {
        yield return new WaitForSeconds(.5f);
        foreach (var variable in m_GuoChengList) {
            // Destroyed rows compare equal to null under Unity's object equality. Entries left in
            // the lists by builders that destroy without clearing are therefore skipped, with no
            // pause.
            if (variable != null) {
                variable.gameObject.SetActive(true);
                yield return new WaitForSeconds(.5f);
            }
        }
        yield return new WaitForSeconds(.5f);
        m_AllResultObj[0].gameObject.SetActive(true);
        foreach (var variable in m_GuoChengListX) {
            if (variable != null) {
                variable.gameObject.SetActive(true);
                yield return new WaitForSeconds(.5f);
            }
        }
        yield return new WaitForSeconds(.5f);
        m_AllResultObj[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        m_AllResultObj[2].gameObject.SetActive(true);
    }

    /// <summary>
    /// Reveal for binary, octal and hex input. Rows are timed as in ShowResult, but
    /// m_AllResultObj[0] and [1] are never shown; [2] appears straight after the last fraction row.
    /// </summary>
    private IEnumerator ShowResultWithoutArrow() {
        yield return new WaitForSeconds(.5f);
        foreach (var variable in m_GuoChengList) {
            if (variable != null) {
                variable.gameObject.SetActive(true);
                yield return new WaitForSeconds(.5f);
            }
        }
        foreach (var variable in m_GuoChengListX) {
            if (variable != null) {
                variable.gameObject.SetActive(true);
                yield return new WaitForSeconds(.5f);
            }
        }
        m_AllResultObj[2].gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides all three result objects so each reveal starts from an empty panel; GuoChengShow calls
    /// this before the builders run.
    /// </summary>
    private void InitGuoChengpanel() {
        m_AllResultObj[0].gameObject.SetActive(false);
        m_AllResultObj[1].gameObject.SetActive(false);
        m_AllResultObj[2].gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets every object in the GameObject array active or inactive together.
    /// </summary>
    private void ZhengPanerlQieHuan(bool _IsOn) {
        foreach (var variable in GameObject) {
            variable.gameObject.SetActive(_IsOn);
        }
    }

    /// <summary>
    /// Opens the panel and resets the result objects. The GameObject array is shown only when the
    /// current input text contains a point.
    /// </summary>
    private void GuoChengShow() {
        m_GuoChengTu.gameObject.SetActive(true);
        InitGuoChengpanel();
        if (m_Input.text.Contains(".")) {
            ZhengPanerlQieHuan(true);
        } else {
            ZhengPanerlQieHuan(false);
        }
    }

    /// <summary>
    /// Parses m_Input.text again so m_Zheng and m_Xiao follow the current text, then takes the
    /// title from the input base's m_Show slot, which holds the text from the last conversion.
    /// m_GuoChengJieGuo is cleared here and written afterwards by ShowResult(int, int), or for
    /// N16To8 and N8To16 by the builder.
    /// </summary>
    private void InitGuoChengMianBan() {
        SetInputNumber((JiSuanCtrl(m_InputState, m_Input.text)));
        switch (m_InputState) {
            case InputState.The2:
                m_GuoChengTitle.text = m_Show[0].text;
                break;
            case InputState.The8:
                m_GuoChengTitle.text = m_Show[1].text;
                break;
            case InputState.The10:
                m_GuoChengTitle.text = m_Show[2].text;
                break;
            case InputState.The16:
                m_GuoChengTitle.text = m_Show[3].text;
                break;

        }
        m_GuoChengJieGuo.text = string.Empty;
    }

    /// <summary>
    /// Clones a template row under the same parent, resets its scale to 1 and sets its text; the
    /// reveal coroutines activate the clone later. The font shrinks with text length: 25 under 35
    /// characters, 23 under 40, 21 under 44. Longer or null text keeps the template's size.
    /// </summary>
    private GameObject CreateText(GameObject _Text, string _Data) {
        var obj = Instantiate(_Text).gameObject;
        // Assigning transform.parent keeps the world transform, so the local scale can change; the
        // next line sets it back to 1.
        obj.transform.parent = _Text.gameObject.transform.parent;
        obj.gameObject.GetComponent<Text>().rectTransform.localScale = new Vector3(1, 1, 1);
        obj.gameObject.GetComponent<Text>().text = _Data;
        if (_Data != null)
        {
            if (_Data.Length < 35)
            {
                obj.gameObject.GetComponent<Text>().fontSize = 25;
            }
            else if (_Data.Length < 40)
            {
                obj.gameObject.GetComponent<Text>().fontSize = 23;
            }
            else if (_Data.Length < 44)
            {
                obj.gameObject.GetComponent<Text>().fontSize = 21;
            }
        }
        return obj;
    }

    /// <summary>
    /// Dispatches on m_ConversionType. Despite the parameter names, _Data carries the target base
    /// and _JinZhi the integer part. Normal passes m_Zheng and m_Xiao to GuoZheng and GuoXiao;
    /// every other method reads its digits from m_GuoChengTitle.text, the input as shown.
    /// </summary>
    private void ShowGuoZhengGai(int _JinZhi, int _Data) {
        switch (m_ConversionType) {
            case ConversionType.Normal:
                GuoZheng(m_Zheng, _Data);
                GuoXiao(m_Xiao, _Data);
                WXLLibs.Debuger.Log("进入normal方法");
                break;
            case ConversionType.SanHeYi:
                GetNum3(m_GuoChengTitle.text);
                break;
            case ConversionType.SiHeYi:
                GetNum4(m_GuoChengTitle.text);
                break;
            case ConversionType.JieChen:
                // JieChen: WeiShuChenFa expands the digits by place value in the input's own base.
                // Decimal input never reaches this case, because SetConversionTypeState gives
                // Normal for DingNum 10.
                switch (m_InputState) {
                    case InputState.The2:
                        WeiShuChenFa(m_GuoChengTitle.text, 2);
                        break;
                    case InputState.The8:
                        WeiShuChenFa(m_GuoChengTitle.text, 8);
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        WeiShuChenFa(m_GuoChengTitle.text, 16);
                        break;
                }
                break;
            case ConversionType.N16To8:
                N16To8(m_GuoChengTitle.text);
                break;
            case ConversionType.N8To16:
                N8To16(m_GuoChengTitle.text);
                break;
            case ConversionType.YiDeDuo:
                // YiDeDuo: octal input goes through EightToTwo (three bits per digit) and hex
                // input through OneToFour2 (four bits per digit). The other input states build no
                // rows here.
                switch (m_InputState) {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        EightToTwo(m_GuoChengTitle.text);
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        OneToFour2(m_GuoChengTitle.text);
                        break;
                }
                WXLLibs.Debuger.Log("进入一对多方法");
               
                break;
        }
        // Starts the reveal; decimal input gets the version with the extra m_AllResultObj stages.
        switch (m_InputState) {
            case InputState.The2:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The8:
                StartCoroutine(ShowResultWithoutArrow());
                break;
            case InputState.The10:
                StartCoroutine(ShowResult());
                break;
            case InputState.The16:
                StartCoroutine(ShowResultWithoutArrow());
                break;
        }

    }

    /// <summary>
    /// Integer working by repeated division. Each row reads
    /// "dividend÷base=quotient......remainder". For 13 in base 2 the rows are 13÷2=6......1,
    /// 6÷2=3......0, 3÷2=1......1 and 1÷2=0......1, and the remainders read bottom-up give 1101.
    /// The loop ends after the row whose quotient is 0, so 0 gives the single row 0÷2=0......0.
    /// </summary>
    private void GuoZheng(int _Data, int _JinZhi) {
        int i = 0;
        int A = _Data;
        int B = _Data;
        int C = 0;
        string JieGuo = string.Empty;
        // Old rows are destroyed and the list is cleared before new ones are added, so the reveal
        // sees only this run's rows.
        if (m_GuoChengList != null) {
            foreach (var variable in m_GuoChengList) {
                Destroy((variable));
            }
        }
        m_GuoChengList.Clear();
        while (true) {
            i++;
            A = B;
            B = A / _JinZhi;
            C = A % _JinZhi;  //求余数 a/b=c……d   a=被除数 b=除数 c=商 d=余数
            // The16To10ZiMu writes remainders 10 to 15 as letters. 171 in base 16 gives
            // "171÷16=10......B" and "10÷16=0......A", read upward as AB.
            JieGuo = A + "÷" + _JinZhi + "=" + B + "......" + The16To10ZiMu(C.ToString());
            WXLLibs.Debuger.Log(JieGuo);
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, JieGuo));
            // The row is added before the test, so the last row always shows quotient 0.
            if (B <= 0) {
                break;
            }
        }
        
    }

    /// <summary>
    /// SiHeYi working: binary text in four-bit groups, each shown with its hex digit. The integer
    /// part is padded on the left to whole groups, so "110101" gives "0011......3" and
    /// "0101......5". The branches build at most two integer groups, which covers up to eight bits.
    /// The fraction is padded on the right to four bits, so ".1" gives "1000 B = 8 H".
    /// </summary>
    public void GetNum4(string ErJinZhiNum)
    {
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }
        string[] Data = null;
        int devalue = 0;
        Data = ErJinZhiNum.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data[i]);
        }

        if (Data[0] != null)
        {
            if (Data[0].Length > 4)
            {
                string toptext = string.Empty;
                for (int z = 0; z < Data[0].Length / 4; z++)
                {
                    // devalue is the number of zeros that bring the length to a multiple of four:
                    // 2 for length 6, 0 for 8, 3 for 5. Every pass computes the same values, so
                    // the loop count does not change the outcome.
                    devalue = 4 - Data[0].Length % 4 == 4 ? 0 : 4 - Data[0].Length % 4;
                    WXLLibs.Debuger.Log("补足的尾数是" + devalue);
                    WXLLibs.Debuger.Log((Data[0].Substring(0, 4)));
                    toptext = string.Empty;
                    for (int i = 0; i < devalue; i++)
                    {
                        toptext += "0";
                    }
                    // The first group is devalue zeros followed by the first 4 - devalue bits, so
                    // the second group starts at index 4 - devalue.
                    toptext += Data[0].Substring(0, 4 - devalue);
                    WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);

                }
                string data2 = toptext + "......" +  string.Format("{0:X}",Convert.ToInt32(toptext, 2));
                WXLLibs.Debuger.Log("112311是" + data2);
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2)); 

                // Second group: the four bits after the first group. For "10110" (devalue 3) this
                // is "0110", shown as 6.
                string data22 = Data[0].Substring(4 - devalue, 4);
                
                data2 = data22 + "......" +  string.Format("{0:X}", Convert.ToInt32(data22, 2));
                WXLLibs.Debuger.Log("112311是" + data2);
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
            }
            else
            {
                // Four bits or fewer: padded on the left to exactly four, giving one row; "11"
                // becomes "0011......3".
                string toptext = string.Empty;
                for (int i = 0; i < 4-Data[0].Length; i++)
                {
                    toptext += "0";
                }
                toptext += Data[0].Substring(0, Data[0].Length);
                WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);
                string data2 = toptext + "......" +  string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));

            }
            WXLLibs.Debuger.Log("头部1234543是" + Data[0].Length);
        }

        if (Data.Length > 1)
        {
            #region 四合一方法
            if (Data[1].Length > 0)
            {

                string xiaobuchangdu = string.Empty;
                string result = null;
                WXLLibs.Debuger.Log("小数是" + Data[1].Substring(0, Data[1].Length));
                xiaobuchangdu += Data[1].Substring(0, Data[1].Length);
                WXLLibs.Debuger.Log("小数是" + xiaobuchangdu);

                // Padding on the right keeps each bit's weight: ".01" becomes "0100", which is 4,
                // so binary 0.01 equals hex 0.4.
                for (int i = 0; i < 4 - Data[1].Length; i++)
                {
                    xiaobuchangdu += "0";
                }
                result = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu, 2));
                WXLLibs.Debuger.Log("小数是" + xiaobuchangdu);

                string OneData = xiaobuchangdu + " B = " + result + " H";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));
            }
            #endregion
        }
    }

    /// <summary>
    /// SanHeYi working: binary in three-bit groups, each shown with its octal digit. The {0:X}
    /// format prints hex, which for a group value of 0 to 7 is the same digit as octal.
    /// </summary>
    public void GetNum3(string ErJinZhiNum)
    {
        #region 清理列表&获取整数隔3位的数字
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }
        string[] Data = null;
        int devalue = 0;
        Data = ErJinZhiNum.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data[i]);
        }

        if (Data[0] != null)
        {
            // Seven bits or more: a first group padded on the left, then Data[0].Length / 3
            // further groups. For "11111111" devalue is 1, the first group is "011" (3), and the
            // loop adds "111" (7) twice, giving 377.
            if (Data[0].Length > 6)
            {
                string toptext = string.Empty;
                devalue = 3 - Data[0].Length % 3 == 3 ? 0 : 3 - Data[0].Length % 3;
                WXLLibs.Debuger.Log("补足11的尾数是" + devalue);

                toptext = string.Empty;
                for (int i = 0; i < devalue; i++)
                {
                    toptext += "0";
                }
                toptext += Data[0].Substring(0, 3 - devalue);
                WXLLibs.Debuger.Log("补全尾数后的结果是" + toptext);

                string data2 = toptext + "......" + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                for (int i = 0; i < Data[0].Length / 3; i++)
                {
                    // Group i starts at 3 + 3*i - devalue, right after the padded first group; for
                    // "1111111" (devalue 2) the groups start at 1 and 4.
                    data2 = Data[0].Substring(3 + 3 * i - devalue, 3) + "......" + string.Format("{0:X}",
                            Convert.ToInt32(Data[0].Substring(3 + 3 * i - devalue, 3), 2));
                    m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                    WXLLibs.Debuger.Log("第" + (1 + i) + "个填入的数字是=" + data2);
                }
            }
            else if (Data[0].Length > 3)
            {
                // Four to six bits: two groups. For "1101" devalue is 2, the first group is "001"
                // (1) and the second, from index 1, is "101" (5), giving octal 15.
                string toptext = string.Empty;
                for (int z = 0; z < Data[0].Length / 3; z++)
                {
                    devalue = 3 - Data[0].Length % 3 == 3 ? 0 : 3 - Data[0].Length % 3;
                    WXLLibs.Debuger.Log("补足22的尾数是" + devalue);
                    WXLLibs.Debuger.Log((Data[0].Substring(0, 3)));
                    toptext = string.Empty;
                    for (int i = 0; i < devalue; i++)
                    {
                        toptext += "0";
                    }
                    toptext += Data[0].Substring(0, 3 - devalue);
                    WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);

                }

                WXLLibs.Debuger.Log("1111是" + toptext);
                string data2 = toptext + "......" +  string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));

                WXLLibs.Debuger.Log("1112是" + Data[0].Substring(3 - devalue, 3));
                data2 = Data[0].Substring(3 - devalue, 3) + "......" +  string.Format("{0:X}", Convert.ToInt32(Data[0].Substring(3 - devalue, 3), 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
            }
            else
            {
                // Three bits or fewer: padded on the left to three, giving one row.
                string toptext = string.Empty;
                for (int i = 0; i < 3 - Data[0].Length; i++)
                {
                    toptext += "0";
                }
                toptext += Data[0].Substring(0, Data[0].Length);
                WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);
                string data2 = toptext + "......" +  string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
            }
        }
        #endregion
        #region 小数隔3位的换算   4
        if (Data.Length > 1)
        {
            // Up to four fraction bits, padded on the right to whole groups of three, so ".1" becomes
            // "100"=4 O and ".1011" becomes "101100"=54 O.
            if (Data[1].Length < 5)
            {
                string xiaobuchangdu = string.Empty;
                string result = null;
                WXLLibs.Debuger.Log("小数是" + Data[1].Substring(0, Data[1].Length));
                xiaobuchangdu += Data[1].Substring(0, Data[1].Length);
                WXLLibs.Debuger.Log("小数是" + xiaobuchangdu);


                // Pads to a multiple of three: 1 bit gets 2 zeros, 2 bits get 1, 3 bits get none,
                // 4 bits get 2.
                for (int i = 0; i < (3 - Data[1].Length % 3) % 3; i++)
                {
                    xiaobuchangdu += "0";
                }

                try
                {
                    int resultInt = Convert.ToInt32(xiaobuchangdu.Trim(), 2);
                    // Each three-bit group is one octal digit, so the result is padded on the left
                    // to length/3 digits. ".0001" becomes "000100" = 4 and is shown as "04", not
                    // "4".
                    result = Convert.ToString(resultInt, 8).PadLeft(xiaobuchangdu.Length / 3, '0');
                }
                catch (Exception)
                {
                    WXLLibs.Debuger.Log("二进数转换为十进制转换失败了");
                    // The failure is logged and rethrown, so the working for this toggle stops
                    // here.
                    throw;
                }
                WXLLibs.Debuger.Log("转换的方法的结果是" + xiaobuchangdu + "--" + result);

                string OneData = xiaobuchangdu + " B = " + result + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

            }
            else
            {
                string xiaobuchangdu = string.Empty;
                WXLLibs.Debuger.Log("小数是" + Data[1].Substring(0, Data[1].Length));
                // Five or more fraction bits: the first bit is shown padded as "00x", and bits 1
                // to 3 as a second row; neither row gets an octal value.
                xiaobuchangdu += "00";
                xiaobuchangdu += Data[1].Substring(0, 1);
                WXLLibs.Debuger.Log("小数是__" + xiaobuchangdu + "__" + Data[1].Substring(1, 3));
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, xiaobuchangdu));
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data[1].Substring(1, 3)));
            }
        }
        #endregion
    }

    /// <summary>
    /// Expands each digit of the title into a four-bit group: "A3" gives the rows "A H = 1010 B"
    /// and "3 H = 0011 B", then a summary row joining the groups as "10100011". The label letter
    /// follows m_InputState (H for hex, O for octal); the other states leave the row text null.
    /// Fraction digits get the same treatment, with their own rows and summary.
    /// </summary>
    public void OneToFour2(string Num)
    {
        WXLLibs.Debuger.Log("进入16-2");
        
        #region 清理列表&获取整数隔3位的数字
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }



        string[] Data = null;
        Data = Num.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data[i]);
        }

        if (Data[0] != null)
        {
            // Holds each integer digit's bit group in order; the summary joins the entries that
            // are not null.
            string[] tempT = new string[4];
            for (int i = 0; i < Data[0].Length; i++)
            {
                // GetTwo gives the bits without leading zeros ("3" gives "11"); PadLeft makes
                // every group exactly four bits.
                string result = GetTwo(Data[0].Substring(i, 1));
                if (result != null) {
                    result = result.ToString().PadLeft(4,'0');
                }
                string Data1 = null;
                switch (m_InputState) {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        Data1 = Data[0].Substring(i, 1) + " O  =  " + result + " B";
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        Data1 = Data[0].Substring(i, 1) + " H  =  " + result + " B";
                        break;
                }
                tempT[i] = result;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, Data1));
            }
            if (tempT.Length > 0)
            {
                string SiHeYi = null;
                string SiHeYi9 = null;
                for (int i = 0; i < tempT.Length; i++)
                {
                    if (tempT[i] != null) {
                        SiHeYi9 += tempT[i].ToString().PadLeft(4,'0');
                    }
                }
                
                SiHeYi = "整数部分 = " + SiHeYi9 ;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, SiHeYi));
            }
        }

        if (Data.Length > 1)
        {
            #region 四合一方法
            if (Data[1] != null)
            {
                string j_shisi = null;
                string jiegou_shisi = null;
                string j_eryi = null;
                string shiliu = null;
                string result = null;
                // Fraction digits map the same way: ".8" gives "1000", and its weights 1/2, 0, 0,
                // 0 match 8/16.
                for (int i = 0; i < Data[1].Length; i++)
                {
                    shiliu = (Data[1].Substring(i, 1));
                    result = GetTwo(shiliu);
                    WXLLibs.Debuger.Log("长度为212+-" + result);
                    if (result != null)
                    {
                        result = result.ToString().PadLeft(4,'0');
                    }
                    j_shisi = result;
                    jiegou_shisi += result;
                    string Data1 = null;
                    switch (m_InputState) {
                        case InputState.The2:
                            break;
                        case InputState.The8:
                            Data1 = Data[1].Substring(i, 1) + " O  =  " + result + " B";
                            break;
                        case InputState.The10:
                            break;
                        case InputState.The16:
                            Data1 = Data[1].Substring(i, 1) + " H  =  " + result + " B";
                            break;
                    }

                    if (Data1 != null) {
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data1));
                    }
                    WXLLibs.Debuger.Log("jieguoshi+" + result);

                }
                j_shisi = "小数部分 = " + jiegou_shisi;
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, j_shisi));
            }
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Same layout as OneToFour2 for octal input, with three-bit groups: "17" gives "001" and
    /// "111". The integer summary goes through QuTop0, which keeps the leading zeros and puts them
    /// in a colour tag, so "001111" shows its "00" in ColorId. The fraction summary skips that
    /// step.
    /// </summary>
    public void EightToTwo(string Num)
    {

        //--------------------八进制-二进制----------------

        #region 清理列表&获取整数隔3位的数字
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }



        string[] Data = null;
        Data = Num.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data[i]);
        }

        if (Data[0] != null)
        {
            string[] tempT = new string[4];
            for (int i = 0; i < Data[0].Length; i++)
            {
                // int.Parse reads the octal digit as an ordinary number, since 0 to 7 mean the
                // same in base 10; Convert.ToString(…, 2) then gives its bits.
                string result = Convert.ToString(int.Parse(Data[0].Substring(i, 1)), 2);
                if (result != null) {
                    result = result.ToString().PadLeft(3, '0');
                }
                string Data1 = null;
                switch (m_InputState) {
                    case InputState.The2:
                        break;
                    case InputState.The8:
                        Data1 = Data[0].Substring(i, 1) + " O  =  " + result + " B";
                        break;
                    case InputState.The10:
                        break;
                    case InputState.The16:
                        Data1 = Data[0].Substring(i, 1) + " H  =  " + result + " B";
                        break;
                }
                tempT[i] = result;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, Data1));
            }
            if (tempT.Length > 0)
            {
                string SiHeYi = null;
                string SiHeYi9 = null;
                for (int i = 0; i < tempT.Length; i++)
                {
                    if (tempT[i] != null) {
                        SiHeYi9 += tempT[i].ToString().PadLeft(3, '0');

                    }
                }
                SiHeYi9 = QuTop0(SiHeYi9);
                SiHeYi = "整数部分 = " + SiHeYi9 ;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, SiHeYi));
            }
        }

        if (Data.Length > 1)
        {
            #region 四合一方法
            if (Data[1] != null)
            {
                string j_shisi = null;
                string jiegou_shisi = null;
                string jiegou = null;
                string result = null;
                for (int i = 0; i < Data[1].Length; i++)
                {
                    WXLLibs.Debuger.Log("长度为212+"+ Data[1].Length);

                    result = Convert.ToString(int.Parse(Data[1].Substring(i, 1)), 2);
                    if (result != null)
                    {
                        result = result.ToString().PadLeft(3,'0');
                    }
                    j_shisi = result;
                    jiegou_shisi += result;
                    string Data1 = null;
                    switch (m_InputState) {
                        case InputState.The2:
                            break;
                        case InputState.The8:
                            Data1 = Data[1].Substring(i, 1) + " O  =  " + result + " B";
                            break;
                        case InputState.The10:
                            break;
                        case InputState.The16:
                            Data1 = Data[1].Substring(i, 1) + " H  =  " + result + " B";
                            break;
                    }
                    if (Data1 != null)
                    {
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data1));
                        jiegou += Data1;
                    }
                }

                jiegou = "小数部分 = " + jiegou_shisi ;
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, jiegou));
            }
            #endregion

        }
        #endregion
    }

    //阶乘和
    public void WeiShuChenFa(string Num, int jinzhi) {
        // JieChen working: each digit times its base power. Integer rows use exponents from
        // Data[0].Length - 1 down to 0, so binary "101" gives 1×2²=4, 0×2¹=0, 1×2⁰=1 and then
        // "4+0+1 = 5". Fraction digit i uses exponent -(i+1), so octal ".4" gives 4×8⁻¹ = 0.5.
        WXLLibs.Debuger.Log("进入阶乘方法");
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }

        string[] Data = null;
        Data = Num.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data[i]);
        }

        //Data0

        if (Data[0] != null)
        {


            List<int> Data0grid = new List<int>();
            Data0grid.Clear();
            int zongheng = 0;
            for (int i = 0; i < Data[0].Length; i++)
            {
                Data0grid.Add(0); //把权位初始化为一个
                int result = 0;
                // GetTwoInt turns one digit, hex letters included, into its value. result2 keeps
                // the digit for the label, and result8 becomes digit × jinzhi^power through the
                // loop below.
                int result2 = GetTwoInt(Data[0].Substring(i, 1));
                int result8 = GetTwoInt(Data[0].Substring(i, 1));
                result = Data[0].Length - i - 1;

                // Multiplying len - i - 1 times raises the base to the place's power; for "101" at
                // i = 0 that is two passes, 1×2×2 = 4.
                for (int j = 0; j < Data[0].Length - i -1; j++)
                {
                    result8*= jinzhi;
                }
                zongheng += result8;
                Data0grid[i] = result8;
                string  Data1= null;
                // ShangBiao gives the superscript exponent. Outside -9 to 8 it returns null, which
                // adds nothing to the string.
                Data1 = result2 + "×" + jinzhi + ShangBiao(result) + "=" + result8;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, Data1));
                WXLLibs.Debuger.Log("整数数字是" + i + "__");
               
            }
            string Data12 = null;
            // Joins the place values with "+", without a plus after the last one.
            for (int j = 0; j < Data0grid.Count; j++)
            {
                if (j == Data0grid.Count - 1)
                {
                    Data12 += Data0grid[j].ToString();
                    WXLLibs.Debuger.Log("haha是-"+j+"__"+ (Data0grid.Count - 1)+"__"+Data12+"__"+Data0grid[j]);
                }
                else if (j < Data0grid.Count - 1)
                {
                    Data12 = Data12+Data0grid[j].ToString()+"+";
                    WXLLibs.Debuger.Log("hehe是-"+j+"__"+ (Data0grid.Count - 1)+"__"+Data12+ "__" + Data0grid[j]);
                }
            }
            if (jinzhi == 2)
            {
                Data12 = Data12 + " = " + zongheng;
            }
            else
            {
                Data12 = Data12 + " = " +zongheng;
            }
            WXLLibs.Debuger.Log("带加号的结果是----" + Data12);
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, Data12));


           
        }

        //Data1
        if (Data.Length > 1)
        {
            if (Data[1] != null)
            {
                double xiaoshuzongheng=0;
                List<double> Data1grid = new List<double>();
                Data1grid.Clear();
                for (int i = 0; i < Data[1].Length; i++)
                {
                    double result2 = GetTwoDouble(Data[1].Substring(i, 1));
                    double result8 = GetTwoDouble(Data[1].Substring(i, 1));
                    int result = 0;


                    // Dividing i + 1 times gives digit / jinzhi^(i+1); binary ".11" gives 0.5 and
                    // 0.25.
                    for (int j = 0; j < i+1; j++)
                    {
                        result8 /= jinzhi;
                    
                    }
                    result = -i- 1;
                    xiaoshuzongheng += result8;
                    string Data1;
                    // Nonzero terms are shown rounded to four places as float; zero is shown as it
                    // is.
                    if (result8!= 0) { 
                        Data1 = result2 + "×" + jinzhi + ShangBiao(result) + " = " + (float)Math.Round(result8,4);
                    }
                    else {
                        Data1 = result2 + "×" + jinzhi + ShangBiao(result) + " = " + result8;
                    }

                    Data1grid.Add((double) Math.Round(result8,4));
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data1));
                    WXLLibs.Debuger.Log("小数数字是" + i + "__");

                }
                string Data12 = null;
                for (int j = 0; j < Data1grid.Count; j++)
                {
                    if (j == Data1grid.Count - 1)
                    {
                        Data12 += Data1grid[j];
                    }
                    else
                    {
                        Data12 = Data12 + Data1grid[j] + "+";
                    }
                }
                // The summary lists the rounded terms and the rounded total, but the total is the
                // sum of the unrounded terms.
                Data12 = Data12 + "=" + (float)Math.Round(xiaoshuzongheng, 4);
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data12));

            }
        }
    }

    /// <summary>
    /// N16To8 working in two stages. Each hex digit becomes four bits, then the bits are regrouped
    /// in threes from the point and each group becomes an octal digit. RetText collects the full
    /// binary text, point included, and stage two splits it again. For "FF", stage one gives
    /// "11111111" and stage two gives 011 = 3, 111 = 7, 111 = 7. The method ends by writing the
    /// result line, replacing the one ShowResult(int, int) wrote.
    /// </summary>
    public void N16To8(string Num16)
    {

        string TempX = null;
        string Ten = null;
        string Dian = null;
        string[] Data;
        string RetText = null;
        #region 清理列表&获取整数隔3位的数字
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }
        Data = Num16.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("16进制得到的数字是" + i + "__" + Data[i]);
        }

        if (Data[0] != null)
        {
            string[] tempT = new string[4];
            for (int i = 0; i < Data[0].Length; i++)
            {

                // GetTwo followed by PadLeft gives each digit exactly four bits, so "5" becomes
                // "0101".
                string result = GetTwo(Data[0].Substring(i, 1));
                if (result != null) {
                    result = result.ToString().PadLeft(4, '0');
                }

                RetText += result;
                string Data1 = Data[0].Substring(i, 1) + " H  =  " + result + " B";
                tempT[i] = result;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, Data1));
            }
            if (tempT.Length > 0)
            {
                string SiHeYi = null;
                string SiHeYi9 = null;
                for (int i = 0; i < tempT.Length; i++)
                {
                    if (tempT[i] != null) {
                        SiHeYi9 += tempT[i].ToString().PadLeft(4, '0');
                    }
                }
                // The integer summary drops leading zeros through QuTop02, so "00001111" shows as
                // "1111".
                if (SiHeYi9.Length > 1) {
                    SiHeYi9 = QuTop02(SiHeYi9);
                }
                SiHeYi = "二进制整数部分 = " + SiHeYi9 ;
                UnityEngine.MonoBehaviour.print("二进制整数部分 = " + SiHeYi9);
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, SiHeYi));
            }
        }

        if (Data.Length > 1)
        {
            #region 四合一方法
            if (Data[1]  != null)
            {

                string shiliu = null;
                string jieguoshiliu = null;
                string j_eryi = null;
                string result = null;
                // The point enters RetText only when the input has a fraction, so stage two finds
                // a second part only then.
                RetText += ".";
                for (int i = 0; i < Data[1].Length; i++)
                {
                    shiliu = (Data[1].Substring(i, 1));
                    result = (GetTwo(shiliu));
                    WXLLibs.Debuger.Log("长度为212+-" + result);
                    if (result != null)
                    {

                        result = result.ToString().PadLeft(4, '0');
                    }
                    j_eryi = result;
                    jieguoshiliu += result;
                    RetText += result;
                    string Data1 = Data[1].Substring(i, 1) + " H  =  " + result + " B";
                    UnityEngine.MonoBehaviour.print(Data1 + "11");
                    if (Data1 != null) {
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data1));
                    }
                }
            }
            #endregion
        }
        // Leading zeros are stripped before regrouping, so "0000.1000" becomes ".1000". Stage two
        // then sees an empty integer part, which the shortest branch pads to "000" = 0.
        RetText = QuTop02(RetText);
        WXLLibs.Debuger.Log("二进制的数字的最终结果是=" + RetText);

        //二进制,八进制
        string[] Data2 = null;
        int devalue2 = 0;
        Data2 = RetText.Split('.');
        for (int i = 0; i < Data2.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data2[i]);
        }

        if (Data2.Length > 1)
        {
            // The fraction is capped at 16 bits (four hex digits), so the later branches never
            // see more.
            if (Data2[1].Length > 16) {
                Data2[1] = Data2[1].Substring(0,16);
            }
            // The binary fraction summary shows the bits after the cap.
            string SiHeYi = "二进制小数部分 = " + Data2[1] ;
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, SiHeYi));
        }

        //Data0
        if (Data2[0] != null)
        {
            string toptext999 = null;
            // Same three-bit grouping as GetNum3, but each octal digit is also appended to
            // toptext999 to build the integer result.
            if (Data2[0].Length > 6)
            {
                string toptext = string.Empty;
                // Padding on the left to a multiple of three: eight bits need one zero, so
                // "11111111" splits as 011 111 111.
                devalue2 = 3 - Data2[0].Length % 3 == 3 ? 0 : 3 - Data2[0].Length % 3;
                WXLLibs.Debuger.Log("补足11的尾数是" + devalue2);

                toptext = string.Empty;
                for (int i = 0; i < devalue2; i++)
                {
                    toptext += "0";
                }
                toptext += Data2[0].Substring(0, 3 - devalue2);
                WXLLibs.Debuger.Log("补全尾数后的结果是" + toptext);

                string data2 = toptext + " = " + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                for (int i = 0; i < Data2[0].Length / 3; i++)
                {
                    data2 = Data2[0].Substring(3 + 3 * i - devalue2, 3) + " = " + string.Format("{0:X}",
                        Convert.ToInt32(Data2[0].Substring(3 + 3 * i - devalue2, 3), 2));
                    m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                    toptext999 += string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(3 + 3 * i - devalue2, 3), 2));

                    WXLLibs.Debuger.Log("第" + (1 + i) + "个填入的数字是=" + data2);
                }
            }
            else if (Data2[0].Length > 3)
            {
                // Four to six bits: two three-bit groups. "101011" (devalue 0) splits as 101 and
                // 011, giving octal 53.
                string toptext = string.Empty;
                for (int z = 0; z < Data2[0].Length / 3; z++)
                {
                    devalue2 = 3 - Data2[0].Length % 3 == 3 ? 0 : 3 - Data2[0].Length % 3;
                    WXLLibs.Debuger.Log("补足22的尾数是" + devalue2);
                    WXLLibs.Debuger.Log((Data2[0].Substring(0, 3)));
                    toptext = string.Empty;
                    for (int i = 0; i < devalue2; i++)
                    {
                        toptext += "0";
                    }
                    toptext += Data2[0].Substring(0, 3 - devalue2);
                    WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);

                }

                WXLLibs.Debuger.Log("1111是" + toptext);
                string data2 = toptext + " = " + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));

                WXLLibs.Debuger.Log("1112是" + Data2[0].Substring(3 - devalue2, 3));
                data2 = Data2[0].Substring(3 - devalue2, 3) + " = " + string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(3 - devalue2, 3), 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(3 - devalue2, 3), 2));
            }
            else
            {
                // Three bits or fewer, including the empty integer left by QuTop02: padded on the
                // left to three, giving one octal digit.
                string toptext = string.Empty;
                for (int i = 0; i < 3 - Data2[0].Length; i++)
                {
                    toptext += "0";
                }
                toptext += Data2[0].Substring(0, Data2[0].Length);
                WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);
                string data2 = toptext + " = " + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));

                toptext999 += string.Format("{0:X}", Convert.ToInt32(toptext, 2));
            }
             // QuTop0 puts the leading zeros of the octal integer in a colour tag, and Ten keeps
             // the tagged text for the result line.
             toptext999 = QuTop0(toptext999);
            string SiHeYi = "八进制整数部分 = " + toptext999;
            Ten = toptext999 ;
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, SiHeYi));
        }


        if (Data2.Length > 1)
        {

            Dian = ".";
            // Branches on the number of fraction bits. Bits from hex digits come in fours, so 4
            // bits take the two-group branch, 8 the three-group branch, 12 the four-group branch
            // and 16 the last one.
            if (Data2[1].Length < 4)
            {
                string xiaobuchangdu = string.Empty;
                string result = null;
                WXLLibs.Debuger.Log("小数是" + Data2[1].Substring(0, Data2[1].Length));
                xiaobuchangdu += Data2[1].Substring(0, Data2[1].Length-1);
                WXLLibs.Debuger.Log("小数是" + xiaobuchangdu);


                for (int i = 0; i < 3 - Data2[1].Length; i++)
                {
                    xiaobuchangdu += "0";
                }

                try
                {
                    int resultInt = Convert.ToInt32(xiaobuchangdu.Trim(), 2);
                    result = Convert.ToString(resultInt, 8);
                }
                catch (Exception)
                {
                    WXLLibs.Debuger.Log("二进数转换为十进制转换失败了");
                    throw;
                }

                TempX += result;
                WXLLibs.Debuger.Log("转换的方法的结果是" + xiaobuchangdu + "--" + result);


                string OneData = xiaobuchangdu + " B = " + result + " O";
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

            }
            else
            {
                if (Data2[1].Length < 7)
                {
                    string xiaobuchangdu = string.Empty;
                    string result = null;
                    string result2 = string.Empty;
                    string result1 = null;

                    WXLLibs.Debuger.Log("小数444是__" + xiaobuchangdu + "__" + result2 + "__");
                    // First group is bits 0 to 2; the rest is padded on the right to three bits.
                    // For "1000" that gives "100" = 4 and "0" + "00" = 0, so hex 0.8 becomes octal
                    // 0.40.
                    xiaobuchangdu += Data2[1].Substring(0, 3);
                    result2 =Data2[1].Substring(3, Data2[1].Length-3);
                    for (int i = 0; i < 6 - Data2[1].Length; i++)
                    {
                        result2 += "0";
                    }
                    WXLLibs.Debuger.Log("小数444是__" + xiaobuchangdu + "__" + Data2[1].Substring(1, 3));
                    try
                    {
                        int resultInt = Convert.ToInt32(xiaobuchangdu.Trim(), 2);
                        int resultInt2 = Convert.ToInt32(result2.Trim(), 2);

                        result = Convert.ToString(resultInt, 8);
                        result1 = Convert.ToString(resultInt2, 8);
                    }
                    catch (Exception)
                    {
                        WXLLibs.Debuger.Log("二进数转换为十进制转换失败了");
                        throw;
                    }
                    TempX = result+ result1;
                     string OneData = xiaobuchangdu + " B = " + result + " O";
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                 OneData = result2 + " B = " + result1 + " O";
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                }
                else
                {
                    if (Data2[1].Length < 10) {
                        string xiaobuchangdu = string.Empty;


                        string result = null;
                        string result2 = string.Empty;
                        string result3 = null;
                        string result33 = null;


                        string result1 = null;



                        WXLLibs.Debuger.Log("小数444是" + Data2[1].Substring(0, Data2[1].Length));
                        // Three groups, the third being bits 6 onward padded to three: "10100000"
                        // gives 101, 000 and 000, that is 500.
                        xiaobuchangdu += Data2[1].Substring(0, 3);
                        result2 = Data2[1].Substring(3, 3);
                        result3 = Data2[1].Substring(6, Data2[1].Length - 6);
                        for (int i = 0; i < 9 - Data2[1].Length; i++)
                        {
                            result3 += "0";
                            WXLLibs.Debuger.Log("小是" + result3+"__");
                        }
                        WXLLibs.Debuger.Log("小数444是__" + xiaobuchangdu + "__" + result2 + "__" + result3 + "__");
                        try
                        {
                            int resultInt = Convert.ToInt32(xiaobuchangdu, 2);
                            int resultInt2 = Convert.ToInt32(result2, 2);
                            int resultInt3 = Convert.ToInt32(result3, 2);

                            result = Convert.ToString(resultInt, 8);
                            result1 = Convert.ToString(resultInt2, 8);
                            result33 = Convert.ToString(resultInt3, 8);
                        }
                        catch (Exception)
                        {
                            WXLLibs.Debuger.Log("二进数转换为十进制转换失败了");
                            throw;
                        }
                         TempX = result + result1+ result33;
                        string OneData = xiaobuchangdu + " B = " + result + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                        OneData = result2 + " B = " + result1 + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                        OneData = result3 + " B = " + result33 + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                    }
                    else if (Data2[1].Length < 13) {
                        string xiaobuchangdu = string.Empty;


                        string result = null;
                        string result2 = string.Empty;
                        string result3 = null;
                        string result33 = null;


                        string result1 = null;

                        string result4 = string.Empty;
                        string result44 = null;



                        WXLLibs.Debuger.Log("小数444是" + Data2[1].Substring(0, Data2[1].Length));
                        // Four groups; the fourth takes the bits from index 9 on, which for twelve
                        // bits is exactly three.
                        xiaobuchangdu += Data2[1].Substring(0, 3);
                        result2 = Data2[1].Substring(3, 3);
                        result3 = Data2[1].Substring(6, 3);
                        result4 = Data2[1].Substring(9, Data2[1].Length - 9);

                        for (int i = 0; i < 9 - Data2[1].Length; i++)
                        {
                            result4 += "0";
                            WXLLibs.Debuger.Log("小是" + result3+"__");
                        }
                        WXLLibs.Debuger.Log("小数444是__" + xiaobuchangdu + "__" + result2 + "__" + result3 + "__" + result4);
                        try
                        {
                            int resultInt = Convert.ToInt32(xiaobuchangdu, 2);
                            int resultInt2 = Convert.ToInt32(result2, 2);
                            int resultInt3 = Convert.ToInt32(result3, 2);
                            int resultInt4 = Convert.ToInt32(result4, 2);

                            result = Convert.ToString(resultInt, 8);
                            result1 = Convert.ToString(resultInt2, 8);
                            result33 = Convert.ToString(resultInt3, 8);
                             result44 = Convert.ToString(resultInt4, 8);
                        }
                        catch (Exception)
                        {
                            WXLLibs.Debuger.Log("二进数转换为十进制转换失败了");
                            throw;
                        }
                        TempX = result + result1 + result33+ result44;
                        string OneData = xiaobuchangdu + " B = " + result + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                        OneData = result2 + " B = " + result1 + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                        OneData = result3 + " B = " + result33 + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));
                        OneData = result4 + " B = " + result44 + " O";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

                    } else {
                        // Thirteen to sixteen bits: the same three-bit groups, the last padded to
                        // three bits.
                        string xiaobuchangdu = Data2[1].PadRight(Data2[1].Length + (3 - Data2[1].Length % 3) % 3, '0');
                        TempX = string.Empty;
                        for (int i = 0; i < xiaobuchangdu.Length; i += 3) {
                            string result = Convert.ToString(Convert.ToInt32(xiaobuchangdu.Substring(i, 3), 2), 8);
                            TempX += result;
                            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, xiaobuchangdu.Substring(i, 3) + " B = " + result + " O"));
                        }
                    }
                }
            }

            // The octal fraction summary is added only when the bit text is not empty.
            if (Data2[1].Length > 0) {
                string SiHeYi9 = TempX;
                SiHeYi9 = "八进制小数部分 = " + SiHeYi9;
                WXLLibs.Debuger.Log("八进制小数部分 " + SiHeYi9);
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, SiHeYi9));
            }
            // The integer part goes in as tagged by QuTop0. When Ten is a tagged run of zeros
            // only, the integer is written as a plain "0", so "0.8" reads "0.8 H = 0.40 O".
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + Ten + Dian + TempX + " O";
            if (Ten == "<color="+ColorId+">0</color>" || Ten == "<color="+ColorId+">00</color>" || Ten == "<color="+ColorId+ ">000</color>" || Ten == "<color=" + ColorId + ">" +
                "000</color>") {
                m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H = 0" + Dian + TempX + " O";

            }
        }
        else
        {
            // No fraction: the line holds just the title and the octal integer.
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + Ten + " O";
        }

        #endregion

    }

    /// <summary>
    /// The reverse route: each octal digit becomes three bits, then the bits are regrouped in fours
    /// from the point and each group becomes a hex digit. For "377", stage one gives "011111111",
    /// QuTop02 strips it to "11111111", and stage two gives "1111" = F twice. The result line is
    /// written at the end, replacing the one ShowResult(int, int) wrote.
    /// </summary>
    public void N8To16(string Num8)
    {
        string[] Data;
        string TempX = null;
        string Ten = null;
        string Dian = null;
        string RetText = null;
        #region 清理列表&获取整数隔3位的数字
        if (m_GuoChengList != null) {
            for (var i = 0; i < m_GuoChengList.Count; i++) {
                Destroy((m_GuoChengList[i]));
            }
        }

        if (m_GuoChengListX != null) {
            for (var i = 0; i < m_GuoChengListX.Count; i++) {
                Destroy((m_GuoChengListX[i]));
            }
        }

        Data = Num8.Split('.');
        for (int i = 0; i < Data.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data[i]);
        }

        if (Data[0] != null)
        {
            string[] tempT = new string[4];
            for (int i = 0; i < Data[0].Length; i++)
            {
                // One octal digit is parsed as a number and turned into bits padded to three; "5"
                // gives "101".
                string result = Convert.ToString(int.Parse(Data[0].Substring(i, 1)), 2);
                if (result != null) {
                    result = result.ToString().PadLeft(3, '0');
                }
                RetText += result;
                string Data1 = Data[0].Substring(i, 1) + " O  =  " + result + " B";
                tempT[i] = result;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, Data1));
            }
            if (tempT.Length > 0)
            {
                string SiHeYi = null;
                string SiHeYi9 = null;
                for (int i = 0; i < tempT.Length; i++)
                {
                    if (tempT[i] != null) {
                        SiHeYi9 += tempT[i].ToString().PadLeft(3, '0');
                    }
                }
                // The integer summary drops leading zeros through QuTop02.
                if (SiHeYi9.Length > 1) {
                    UnityEngine.MonoBehaviour.print("ssaaww  " + SiHeYi9.Length);
                    SiHeYi9 = QuTop02(SiHeYi9);
                }
                SiHeYi = "二进制整数部分 = " + SiHeYi9 ;
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, SiHeYi));
            }
        }

        if (Data.Length > 1)
        {
            #region 四合一方法
            if (Data[1] != null)
            {

                string shiliu = null;
                string j_eryi = null;
                string jiegou = null;
                // As in N16To8, the point enters RetText only when there is a fraction.
                RetText += ".";
                for (int i = 0; i < Data[1].Length; i++)
                {
                    WXLLibs.Debuger.Log("长度为212+" + Data[1].Length);

                    string result = Convert.ToString(int.Parse(Data[1].Substring(i, 1)), 2);
                    if (result != null) {
                        result = result.ToString().PadLeft(3, '0');
                    }
                    RetText += result;
                    shiliu = result;
                    j_eryi += result;
                    string Data1 = Data[1].Substring(i, 1) + " O  =  " + result + " B";
                    if (Data1 != null) {
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, Data1));
                        jiegou += Data1;
                    }
                }

                jiegou = "二进制小数部分 = " + j_eryi ;
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, jiegou));
            }
            #endregion

        }

        // Leading zeros from the three-bit expansion are stripped before regrouping in fours, so
        // "011111111" becomes "11111111".
        RetText = QuTop02(RetText);
        WXLLibs.Debuger.Log("二进制的数字的最终结果是=" + RetText);

        //二进制,八进制
        string[] Data2 = null;
        int devalue2 = 0;
        Data2 = RetText.Split('.');
        for (int i = 0; i < Data2.Length; i++)
        {
            WXLLibs.Debuger.Log("得到的数字是" + i + "__" + Data2[i]);
        }

        //Data0
        if (Data2[0] != null)
        {
            string toptext999 = null;
            // More than eight bits: three four-bit groups. The first is padded on the left by
            // devalue, and the next two start at 4 - devalue and 8 - devalue. For nine bits
            // devalue is 3, giving "0001" and then bits 1–4 and 5–8.
            if (Data2[0].Length > 8)
            {
                string toptext = string.Empty;
                for (int z = 0; z < 12-Data2[0].Length; z++)
                {
                    devalue2 = 4 - Data2[0].Length % 4 == 4 ? 0 : 4 - Data2[0].Length % 4;
                    toptext = string.Empty;
                    for (int i = 0; i < devalue2; i++)
                    {
                        toptext += "0";
                    }
                    toptext += Data2[0].Substring(0, 4 - devalue2);
                    WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);

                }

                WXLLibs.Debuger.Log("1111是" + toptext);
                string data2 = toptext + " = " + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));

                WXLLibs.Debuger.Log("1112是" + Data2[0].Substring(4 - devalue2, 4));
                data2 = Data2[0].Substring(4 - devalue2, 4) + " = " + string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(4 - devalue2, 4), 2));
                    WXLLibs.Debuger.Log("11123是" + string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(4 - devalue2, 4), 2)));

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(4 - devalue2, 4), 2));

                 data2 = Data2[0].Substring(8 - devalue2, 4) + " = " + string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(8 - devalue2, 4), 2));
                WXLLibs.Debuger.Log("11124是" + string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(8 - devalue2, 4), 2)));

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(8 - devalue2, 4), 2));

            }
            
           

            
 else if (Data2[0].Length > 4) {
                // Five to eight bits: two groups. "101011" (devalue 2) gives "0010" = 2 and "1011"
                // = B, that is 2B.
                string toptext = string.Empty;
                for (int z = 0; z < Data2[0].Length / 4; z++)
                {
                    devalue2 = 4 - Data2[0].Length % 4 == 4 ? 0 : 4 - Data2[0].Length % 4;
                    toptext = string.Empty;
                    for (int i = 0; i < devalue2; i++)
                    {
                        toptext += "0";
                    }
                    toptext += Data2[0].Substring(0, 4 - devalue2);
                    WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);

                }

                WXLLibs.Debuger.Log("1111是" + toptext);
                string data2 = toptext + " = " + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));

                WXLLibs.Debuger.Log("1112是" + Data2[0].Substring(4 - devalue2, 4));
                data2 = Data2[0].Substring(4 - devalue2, 4) + " = " + string.Format("{0:X}",Convert.ToInt32(Data2[0].Substring(4 - devalue2, 4), 2));
                WXLLibs.Debuger.Log("11123是" + string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(4 - devalue2, 4), 2)));

                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(Data2[0].Substring(4 - devalue2, 4), 2));
            }
            else
                {
                    // Four bits or fewer: padded on the left to four, giving one hex digit.
                    string toptext = string.Empty;
                    for (int i = 0; i < 4 - Data2[0].Length; i++)
                    {
                        toptext += "0";
                    }
                    toptext += Data2[0].Substring(0, Data2[0].Length);
                    WXLLibs.Debuger.Log("头部尾数devalue是" + toptext);
                    string data2 = toptext + " = " + string.Format("{0:X}", Convert.ToInt32(toptext, 2));
                m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, data2));
                toptext999 += string.Format("{0:X}", Convert.ToInt32(toptext, 2));
            }
            // QuTop0 puts the leading zeros of the hex integer in a colour tag, and Ten keeps the
            // tagged text for the result line.
            toptext999 = QuTop0(toptext999);
                string SiHeYi = "十六进制整数部分 = " + toptext999;
                Ten = toptext999 ;
            m_GuoChengList.Add(CreateText(m_ZhengShu.gameObject, SiHeYi));
        }


        if (Data2.Length > 1)
        {
            Dian = ".";
            string SiHeYi = null;
            // Fraction to hex: up to four bits are padded on the right to one group. Octal ".4"
            // becomes "100", padded to "1000" = 8, so octal 0.4 equals hex 0.8.
            if (Data2[1].Length < 5)
            {
                string xiaobuchangdu = string.Empty;
                string result = null;
                WXLLibs.Debuger.Log("小数是" + Data2[1].Substring(0, Data2[1].Length));
                xiaobuchangdu += Data2[1].Substring(0, Data2[1].Length);
                WXLLibs.Debuger.Log("小数是" + xiaobuchangdu);


                for (int i = 0; i < 4 - Data2[1].Length; i++)
                {
                    xiaobuchangdu += "0";
                }

                // {0:X} gives the upper-case hex digit of a four-bit group.
                result = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu, 2));
                WXLLibs.Debuger.Log("小数是" + xiaobuchangdu);


                string OneData = xiaobuchangdu + " B = " + result + " H";

                SiHeYi += result;

                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));

            }
            else
            {
                // Five to eight bits: the first four, then the rest padded on the right to four.
                // Octal ".44" gives "100100": "1001" = 9 and "00" + "00" = 0, so hex 0.90.
                if (Data2[1].Length < 9)
                {
                    string xiaobuchangdu = string.Empty;

                    string  xiaobuchangdu13 = string.Empty;

                    string result8 = null;
                    string result2 = null;

                    WXLLibs.Debuger.Log("小数是" + Data2[1].Substring(0, Data2[1].Length));
                    xiaobuchangdu += Data2[1].Substring(0, 4);

                    xiaobuchangdu13 += Data2[1].Substring(4, Data2[1].Length - 4);
                    WXLLibs.Debuger.Log("小数是" + xiaobuchangdu + "_" + xiaobuchangdu13);


                    for (int i = 0; i < 8 - Data2[1].Length; i++)
                    {
                        xiaobuchangdu13 += "0";
                    }

                    result8 = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu, 2));
                    result2 = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu13, 2));
                    WXLLibs.Debuger.Log("小数是" + result8 + "_" + result2);


                    string OneData = xiaobuchangdu + " B = " + result8 + " H";
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));
                    OneData = xiaobuchangdu13 + " B = " + result2 + " H";
                    m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));
                  

                    SiHeYi +=(result8) ;
                    SiHeYi +=(result2) ;

                }
                else
                {
                    // Nine to twelve bits: three groups, the last padded on the right to four.
                    // Four octal fraction digits give twelve bits, the most these branches take.
                    if (Data2[1].Length < 13) {
                        string xiaobuchangdu = string.Empty;
                        string xiaobuchangdu13 = string.Empty;
                        string xiaobuchangdu44 = string.Empty;
                        string result8 = null;

                        string result2 = null;
                        string result = null;


                        WXLLibs.Debuger.Log("小数是" + Data2[1].Substring(0, Data2[1].Length));
                        xiaobuchangdu += Data2[1].Substring(0, 4);

                        xiaobuchangdu13 += Data2[1].Substring(4, 4);
                        xiaobuchangdu44 += Data2[1].Substring(8, Data2[1].Length - 8);
                        WXLLibs.Debuger.Log("小数是" + xiaobuchangdu + "_" + xiaobuchangdu13);


                        for (int i = 0; i < 12 - Data2[1].Length; i++)
                        {
                            xiaobuchangdu44 += "0";
                        }

                        result8 = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu, 2));
                        result2 = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu13, 2));

                        result = string.Format("{0:X}", Convert.ToInt32(xiaobuchangdu44, 2));

                        WXLLibs.Debuger.Log("小数是" + result8 + "_" + result2);


                        string OneData = xiaobuchangdu + " B = " + result8 + " H";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));


                        OneData = xiaobuchangdu13 + " B = " + result2 + " H";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));


                        OneData = xiaobuchangdu44 + " B = " + result + " H";
                        m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, OneData));


                        SiHeYi += result8;
                        SiHeYi += result2;
                        SiHeYi += result;

                    }
                }
            }

            TempX = SiHeYi;
            SiHeYi = "十六进制小数部分 = " + SiHeYi ;
            m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, SiHeYi));
            // The result line is built as in N16To8 with the base letters swapped; a tagged
            // all-zero integer is written as a plain "0".
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + Ten + Dian + TempX + " H";
            if (Ten == "<color=" + ColorId + ">0</color>" || Ten == "<color=" + ColorId + ">00</color>" || Ten == "<color=" + ColorId + ">000</color>" || Ten == "<color="+ColorId+">000</color>") {
                m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O = 0" + Dian + TempX + " H";
            }
        }
        else
        {
            m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + Ten + " H";
        }
        #endregion
     
    }

    /// <summary>
    /// Fraction working by repeated multiplication. Each row reads "fraction*base=new
    /// fraction......digit", and the digits read top-down form the result. For 0.375 in base 2:
    /// 0.375*2=0.75......0, 0.75*2=0.5......1, 0.5*2=0......1. At most seven rows are added; the
    /// loop stops after a row whose new fraction is 0, or on the eighth pass. A fraction of 0 still
    /// gives the one row "0*2=0......0".
    /// </summary>
    private void GuoXiao(double _Data, int _JinZhi) {
        int i = 0;
        double A = _Data;
        double B = _Data;
        int C = 0;
        string JieGuo = string.Empty;
        if (m_GuoChengListX != null) {
            foreach (var variable in m_GuoChengListX) {
                Destroy((variable));
            }
        }
        m_GuoChengListX.Clear();
        while (true) {
            i++;
            A = B;
            // SiSheWuRu cuts the carried fraction's text before it is multiplied, and DoubleChange
            // rounds the product to seven places, which keeps long float tails out of the rows.
            A = SiSheWuRu(B);
            B = DoubleChange(A * _JinZhi);
            B = DoubleChange(B);

            // The integer part of the product is the next digit; the rest is carried to the next
            // pass.
            C = (int) B;
            B -= C;
            B = SiSheWuRu(B);
            JieGuo = A + "*" + _JinZhi + "=" + B + "......" + The16To10ZiMu(C.ToString());
            WXLLibs.Debuger.Log(JieGuo);
            if (i < 8)
            {
                m_GuoChengListX.Add(CreateText(m_XiaoShu.gameObject, JieGuo));
            }
            else
                break;
            if (B <= 0) {
                break;
            }
        }
    }

    /// <summary>
    /// Cuts num's decimal text to at most six fraction digits. Values with five fraction digits or
    /// fewer come back unchanged, as do 0 and any text without a point, such as NaN. Of the six
    /// digits kept, it checks the sixth down to the second and cuts just before the first "0" it
    /// finds. 100.0025001 keeps "002500", whose sixth digit is 0, and returns 100.0025. 100.123456
    /// has no zero there and comes back as it is. The method truncates; it does not round.
    /// </summary>
    public double SiSheWuRu(double num)
    {
        if (num != 0)
        {
            string[] data =num.ToString().Split(new char[] { '.' });
            if (data.Length == 1)
            {
                Debug.Log("1112223345-" + num);
                return num;
               
            }
            else
            {
                if (data[1].Length > 5)
                {
                    data[1] = data[1].Substring(0, 6);
                    if (data[1].Substring(5, 1) == "0")
                    {
                        data[1] = data[1].Substring(0, 5);
                    }
                    else if (data[1].Substring(4, 1) == "0")
                    {
                        data[1] = data[1].Substring(0, 4);
                    }
                    else if (data[1].Substring(3, 1) == "0")
                    {
                        data[1] = data[1].Substring(0, 3);
                    }
                    else if (data[1].Substring(2, 1) == "0")
                    {
                        data[1] = data[1].Substring(0, 2);
                    }
                    else if (data[1].Substring(1, 1) == "0")
                    {
                        data[1] = data[1].Substring(0, 1);
                    }
                    data[1] = "0." + data[1];
                    Debug.Log("1112223" + data[0] + "___" + data[1] + "___" + (double.Parse(data[0]) + double.Parse(data[1])));
                    // The integer text and "0." plus the kept digits are parsed separately and
                    // added back together.
                    return double.Parse(data[0]) + double.Parse(data[1]);
                }
                else
                {
                    Debug.Log("11122234567-" + num);
                    return num;
                }
              
            }
           
        }
        else
        {
            Debug.Log("1112223456-" + num);
            return num;
        }
    }

    #region 数值转换

    /// <summary>
    /// Parses whole binary text with Convert.ToInt32 in base 2; invalid text shows the tip and is
    /// rethrown to the caller.
    /// </summary>
    private int The2ChangeTo10(string _Data) {
        try {
            int ResultData = 0;
            MonoBehaviour.print(_Data);
            ResultData = Convert.ToInt32(_Data, 2);
            WXLLibs.Debuger.Log("二进制转10：" + ResultData);
            return ResultData;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }

    }

    /// <summary>
    /// Binary with a fraction: bit k after the point adds 1/2^k, so "101.11" gives 5 + 0.5 + 0.25 =
    /// 5.75. A fraction digit above 1 shows the tip and drops the whole fraction. A non-digit makes
    /// int.Parse throw; the catch below shows the tip and rethrows.
    /// </summary>
    private double The2ChangeTo10X(string _Data) {
        try {
            // Text without a point takes the whole-number path.
            if (!_Data.Contains(".")) {
                return The2ChangeTo10(_Data);
            }
            string[] tempData = _Data.Split('.');
            int tempNumber =0;
            double tempResult = 0;
            char[] spr = tempData[1].ToCharArray();
            foreach (char c in spr) {
                tempNumber++;
                if (int.Parse(c.ToString()) > 1) {
                    TiShi();
                    tempResult = 0;
                    break;
                } else {

                    if (int.Parse(c.ToString()).Equals(1))
                        tempResult += 1 / Math.Pow(2, tempNumber);
                }
            }
            double temp = The2ChangeTo10(tempData[0]) + tempResult;
            WXLLibs.Debuger.Log("二进制小数转10：" + temp);
            return temp;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }

    }

    //八进制转为10
    private int The8ChangeTo10(string _Data) {
        // Convert.ToInt32 in base 8 rejects the digits 8 and 9, so such input shows the tip and is
        // rethrown.
        try {
            int ResultData = 0;
            ResultData = Convert.ToInt32(_Data, 8);
            WXLLibs.Debuger.Log("八进制转10：" + ResultData);
            return ResultData;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }

    }

    /// <summary>
    /// Octal with a fraction: the digit at position k adds digit/8^k, so "7.4" gives 7 + 4/8 = 7.5.
    /// Text with no point, "0" included, takes the plain integer path.
    /// </summary>
    private double The8ChangeTo10X(string _Data) {
        try {
            if (!_Data.Contains(".")) {
                return The8ChangeTo10(_Data);
            }
            string[] tempData = _Data.Split('.');
            int tempNumber = 0;
            double tempResult = 0;
            char[] spr = tempData[1].ToCharArray();
            foreach (char c in spr) {
                tempNumber++;
                // A fraction digit of 8 or 9 shows the tip and drops the fraction; the integer
                // part is still converted.
                if (int.Parse(c.ToString()) > 7) {
                    TiShi();
                    tempResult = 0;
                    break;
                } else {
                    int a = int.Parse(c.ToString());
                    double b = Math.Pow(8, tempNumber);
                    tempResult += (double)a / b;
                    WXLLibs.Debuger.Log(a + "--" + b + "--" + tempResult);
                }
            }
            double temp = The8ChangeTo10(tempData[0]) + tempResult;
            WXLLibs.Debuger.Log("8进制小数转10：" + temp);
            return temp;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }


    }

    //十进制转10
    private double The10ChangeTo10(string _Data) {
        // Unlike the other parsers this one does not rethrow: bad text shows the tip and gives 0,
        // which then passes JiSuanCtrl's range check.
        try {
            double ResultData = Convert.ToDouble(_Data);
            return ResultData;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            return 0;
        }

    }

    //十六进制转为10
    private int The16ChangeTo10(string _Data) {
        // Convert.ToInt32 in base 16 accepts letters in either case.
        try {
            int ResultData = 0;
            ResultData = Convert.ToInt32(_Data, 16);
            WXLLibs.Debuger.Log("十六进制转10：" + ResultData);
            return ResultData;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }

    }

    /// <summary>
    /// Hex with a fraction: the digit at position k adds digit/16^k, so "1.8" gives 1.5. Text with
    /// no point, letters included ("FF"), takes the plain integer path.
    /// </summary>
    private double The16ChangeTo10X(string _Data) {
        try {
            if (!_Data.Contains(".")) {
                return The16ChangeTo10(_Data);
            }
            string[] tempData = _Data.Split('.');
            int tempNumber = 0;
            double tempResult = 0;
            char[] spr = tempData[1].ToCharArray();
            foreach (char c in spr) {
                tempNumber++;
                // The16To10ZiMu turns a–f into "10"–"15". Any other letter comes back unchanged
                // and makes int.Parse throw, which the catch below turns into the tip and a
                // rethrow.
                if (int.Parse(The16To10ZiMu(c.ToString())) > 15) {
                    TiShi();
                    tempResult = 0;
                    break;
                } else {
                    int a = int.Parse(The16To10ZiMu(c.ToString()));
                    double b = Math.Pow(16, tempNumber);
                    tempResult += (double)a / b;
                }
            }

            double temp = The16ChangeTo10(tempData[0]) +tempResult ;
            WXLLibs.Debuger.Log("16进制小数转10：" + temp);
            return temp;
        } catch (Exception) {
            WXLLibs.Debuger.Log("输入有误请重新输入");
            TiShi();
            throw;
        }
    }

    /// <summary>
    /// Works in both directions. A single letter a–f, in either case, becomes "10"–"15", and
    /// "10"–"15" become "A"–"F"; anything else, single digits included, is returned unchanged. The
    /// letter switch runs first, so the two directions never clash.
    /// </summary>
    private string The16To10ZiMu(string _Data) {
        switch (_Data.ToLower()) {
            case "a":
                return "10";
            case "b":
                return "11";
            case "c":
                return "12";
            case "d":
                return "13";
            case "e":
                return "14";
            case "f":
                return "15";
        }
        switch (_Data) {
            case "10":
                return "a".ToUpper();
            case "11":
                return "b".ToUpper();
            case "12":
                return "c".ToUpper();
            case "13":
                return "d".ToUpper();
            case "14":
                return "e".ToUpper();
            case "15":
                return "f".ToUpper();
        }
        return _Data;
    }

    /// <summary>
    /// Rounds to seven decimal places, so a product such as 0.1*3 comes out as 0.3 and not as a
    /// value with a long binary tail.
    /// </summary>
    private double DoubleChange(double _Data) {
        double ResultData = Math.Round(_Data, 7);
        return ResultData;
    }
    /// <summary>
    /// Binary text of the integer part; Convert.ToString gives no leading zeros, so 5 gives "101"
    /// and 0 gives "0".
    /// </summary>
    public string The10ChangeTo2(int _Data) {
        string ResultData = string.Empty;
        ResultData = Convert.ToString(_Data, 2);
        WXLLibs.Debuger.Log("10转二进制：" + ResultData);
        return ResultData;
    }

    /// <summary>
    /// Produces four binary fraction digits by multiplying and taking the integer part. 0.75 gives
    /// 1.5 → 1, then 1.0 → 1, 0 → 0, 0 → 0, that is "1100". Each digit is the integer part of the
    /// rounded product, and the rest is carried.
    /// </summary>
    public string The10ChangeTo2X(double _Data) {
        double temp = _Data;
        int tempNumber = 0;
        for (int i = 0; i < 4; i++) {
            temp = DoubleChange(temp * 2);
            tempNumber = (int)Convert.ToSingle(temp);
            m_ResultX.Add(tempNumber);
            temp -= tempNumber;
        }
        return GetResultX();
    }

    /// <summary>
    /// Octal text of the integer part, 255 giving "377".
    /// </summary>
    public string The10ChangeTo8(int _Data) {
        string ResultData = string.Empty;
        ResultData = Convert.ToString(_Data, 8);
        return ResultData;
    }

    /// <summary>
    /// Same steps with base 8: 0.75 gives 6.0 → 6 and then three zeros, that is "6000".
    /// </summary>
    public string The10ChangeTo8X(double _Data) {
        double temp = _Data;
        int tempNumber = 0;
        for (int i = 0; i < 4; i++) {
            temp = DoubleChange(temp * 8);
            tempNumber = (int)Convert.ToSingle(temp);
            m_ResultX.Add(tempNumber);
            temp -= tempNumber;
        }
        return GetResultX();
    }

    /// <summary>
    /// Hex text of the integer part in upper case, 255 giving "FF".
    /// </summary>
    public string The10ChangeTo16(int _Data) {
        string ResultData = string.Empty;
        ResultData = Convert.ToString(_Data, 16);
        WXLLibs.Debuger.Log("10转16进制：" + ResultData);
        return ResultData.ToUpper();
    }

    /// <summary>
    /// Base 16 version: 0.5 gives 8.0 → "8000"; GetResultX writes digits 10–15 as letters.
    /// </summary>
    public string The10ChangeTo16X(double _Data) {
        double temp = _Data;
        int tempNumber = 0;
        for (int i = 0; i < 4; i++) {
            temp = DoubleChange(temp * 16);
            tempNumber = (int)Convert.ToSingle(temp);
            m_ResultX.Add(tempNumber);
            temp -= tempNumber;
        }
        return GetResultX();
    }

    #endregion

    #region Init

    /// <summary>
    /// Splits the decimal text from JiSuanCtrl into m_Zheng and m_Xiao and stores the value rounded
    /// to four places in m_InputNumber. It also sets m_GuoChengCanDo, which lets the side toggles
    /// act. "5.75" gives 5 and 0.75; "13" gives 13 and a fraction of 0.
    /// </summary>
    public void SetInputNumber(string _Number) {
        m_GuoChengCanDo = true;
        InitData();
        if (_Number.Contains(".")) {
            double tempNumber = Convert.ToDouble(_Number);
            // Casting the float to int drops the fraction, and rounding the difference to four
            // places removes float noise, so "5.75" leaves exactly 0.75.
            m_Zheng = (int)Convert.ToSingle(_Number);
            m_Xiao = Math.Round(tempNumber - m_Zheng, 4);
            ZhengOriginal = (int)Convert.ToSingle(_Number);
            XiaoOriginal = Math.Round(tempNumber - m_Zheng, 4);
            m_InputNumber = Math.Round(tempNumber,4);
        } else {
            // A whole number leaves m_Xiao at the 0 that InitData set.
            m_Zheng = (int)Convert.ToSingle(_Number);
            ZhengOriginal = (int)Convert.ToSingle(_Number);
            m_InputNumber = m_Zheng;
        }
    }

    /// <summary>
    /// Zeroes every parsed value, so a whole-number input keeps no fraction from an earlier one.
    /// </summary>
    private void InitData() {
        m_InputNumber = 0;
        m_Zheng = 0;
        m_Xiao = 0;
        XiaoOriginal = 0;
        ZhengOriginal = 0;
    }

    /// <summary>
    /// Sets the starting sprites for both toggle rows, then adds the listeners.
    /// </summary>
    private void ToggleInit() {
        ChangeDingTogle();
        ChangeDiToggle();
        InitDingToggle();
        InitCeToggle();
    }

    /// <summary>
    /// Each top toggle, when switched on, sets DingNum and m_InputState to its base (children 0–3
    /// are 2, 8, 10, 16). It refreshes the top sprites and blocks the side toggle of the same base
    /// through ShowCeBtn. Changing the base does not reconvert; the new base applies from the next
    /// convert click.
    /// </summary>
    private void InitDingToggle() {
        //DingToggle
        m_DingToggle.transform.GetChild(0).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            // Events with false are ignored, so only the toggle being switched on changes the
            // state.
            if (m) {
                DingNum = 2;
                WXLLibs.Debuger.Log("侧部点击了二进制");
                ChangeDingTogle();
                ShowCeBtn(0);
                m_InputState = InputState.The2;
            }
        });


        m_DingToggle.transform.GetChild(1).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                DingNum = 8;
                WXLLibs.Debuger.Log("侧部点击了八进制");
                ChangeDingTogle();
                ShowCeBtn(1);
                m_InputState = InputState.The8;
            }
        });

        m_DingToggle.transform.GetChild(2).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                DingNum = 10;
                WXLLibs.Debuger.Log("侧部点击了十进制");
                ChangeDingTogle();
                ShowCeBtn(2);
                m_InputState = InputState.The10;
            }
        });


        m_DingToggle.transform.GetChild(3).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                DingNum = 16;
                WXLLibs.Debuger.Log("侧部点击了十六进制");
                ChangeDingTogle();
                ShowCeBtn(3);
                m_InputState = InputState.The16;
            }
        });
    }
    /// <summary>
    /// Writes the one-line result into m_GuoChengJieGuo: the title, the input base letter, "=", the
    /// text of m_Show[i] and the target letter, where B is 2, O is 8, D is 10 and H is 16. Binary
    /// "101" to decimal gives "101 B =5 D".
    /// </summary>
    private void ShowResult(int i, int jinzhi)
    {

        switch (m_InputState)
        {
            case InputState.The2:
                if (jinzhi == 2)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " B";
                }
                else if (jinzhi == 8)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " O";
                }
                else if (jinzhi == 10)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " D";
                }
                else if (jinzhi == 16)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " B =" + m_Show[i].text + " H";
                }
                break;
            case InputState.The8:
                if (jinzhi == 2)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " B";
                }
                else if (jinzhi == 8)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " O";
                }
                else if (jinzhi == 10)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " D";
                }
                else if (jinzhi == 16)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " O =" + m_Show[i].text + " H";
                }
                break;
            case InputState.The10:
                if (jinzhi == 2)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " B";
                }
                else if (jinzhi == 8)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " O";
                }
                else if (jinzhi == 10)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " D";
                }
                else if (jinzhi == 16)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " D =" + m_Show[i].text + " H";
                }
                break;
            case InputState.The16:
                if (jinzhi == 2)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " B";
                }
                else if (jinzhi == 8)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " O";
                }
                else if (jinzhi == 10)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " D";
                }
                else if (jinzhi == 16)
                {
                    m_GuoChengJieGuo.text = m_GuoChengTitle.text + " H =" + m_Show[i].text + " H";
                }
                break;
        }
    }
    /// <summary>
    /// Each side toggle, children 0–3 for bases 2, 8, 10 and 16, runs the same sequence once a
    /// conversion has been done. It records CeNum, hides m_Back, picks the method, refreshes the
    /// title, writes the result line, opens the panel, and builds and reveals the working.
    /// SetConversionTypeState needs CeNum set first. InitGuoChengMianBan must come before
    /// ShowResult, because it clears the result line and sets the title that the builders read.
    /// GuoChengShow hides the result objects before the reveal starts.
    /// </summary>
    private void InitCeToggle() {
        //CeToggle
        m_CeToggle.transform.GetChild(0).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                // Before SetInputNumber has run, a click changes nothing, not even CeNum.
                if (m_GuoChengCanDo) {
                    CeNum = 2;
                    m_Back.gameObject.SetActive(false);
                    SetConversionTypeState();
                    InitGuoChengMianBan();
                    ShowResult(0, 2);
                    GuoChengShow();
                    ShowGuoCheng(2);
                    WXLLibs.Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
                }
            }
        });

        m_CeToggle.transform.GetChild(1).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                if (m_GuoChengCanDo) {
                    CeNum = 8;
                    m_Back.gameObject.SetActive(false);
                    SetConversionTypeState();
                    InitGuoChengMianBan();
                    ShowResult(1, 8);
                    GuoChengShow();
                    ShowGuoCheng(8);
                    WXLLibs.Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
                }
            }
        });

        m_CeToggle.transform.GetChild(2).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                if (m_GuoChengCanDo) {
                    CeNum = 10;
                    m_Back.gameObject.SetActive(false);
                    SetConversionTypeState();
                    InitGuoChengMianBan();
                    ShowResult(2, 10);
                    GuoChengShow();
                    ShowGuoCheng(10);
                    WXLLibs.Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
                }
            }
        });

        m_CeToggle.transform.GetChild(3).gameObject.GetComponent<Toggle>().onValueChanged.AddListener((m) => {
            if (m) {
                if (m_GuoChengCanDo) {
                    CeNum = 16;
                    m_Back.gameObject.SetActive(false);
                    SetConversionTypeState();
                    InitGuoChengMianBan();
                    ShowResult(3, 16);
                    GuoChengShow();
                    ShowGuoCheng(16);
                    WXLLibs.Debuger.Log("当前的顶部的状态是" + m_InputState + "侧部的状态是" + m_ConversionType);
                }
            }
        });
    }

    /// <summary>
    /// Gives each top toggle m_Ding2 when on and m_Ding1 when off. ToggleInit calls it once, and
    /// each top toggle calls it when switched on.
    /// </summary>
    private void ChangeDingTogle() {
        for (int i = 0; i < m_DingToggle.transform.childCount; i++) {
            if (m_DingToggle.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn) {
                m_DingToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ding2;
            } else {
                m_DingToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ding1;
            }
        }
    }

    /// <summary>
    /// Same for the side row with m_Ce2 and m_Ce1. After Init, ShowCeBtn sets those sprites
    /// instead.
    /// </summary>
    private void ChangeDiToggle() {
        for (int i = 0; i < m_CeToggle.transform.childCount; i++) {
            if (m_CeToggle.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn) {
                m_CeToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ce2;
            } else {
                m_CeToggle.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = m_Ce1;
            }
        }
    }

    /// <summary>
    /// Shows the error tip, clears originalText, and passes IEnumeratorHelper.WaitForDoSomeThing a
    /// callback that hides the tip, with a delay of 2. While the tip is active, further calls do
    /// nothing, so one tip covers a burst of errors.
    /// </summary>
    private void TiShi() {
        if (m_TiShi.activeSelf == false) {
            originalText = string.Empty;
            m_TiShi.gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2, () => {
                m_TiShi.gameObject.SetActive(false);
            }));
        }
    }

    /// <summary>
    /// Counts the '0' characters at the end and passes that count to StringHelper.GetStringByDe.
    /// When every character is '0', as with "0000" for a zero fraction, or the text is empty, the
    /// loop never breaks and the result is the empty string; GetDian reads that as no fraction.
    /// </summary>
    private string Qu_0(string _Data) {
        string tempString = string.Empty;
        char[] temp = _Data.ToCharArray();
        for (int i = 0; i < temp.Length; i++) {
            if (!temp[temp.Length - (i + 1)].Equals('0')) {
                tempString = StringHelper.GetStringByDe(_Data, true, (i));
                break;
            }

        }
        return tempString;
    }
    /// <summary>
    /// Keeps the leading zeros but puts them in a colour tag built from ColorId: "0011" becomes the
    /// tag around "00" followed by "11". With no leading zeros the tag pair is empty, and null
    /// gives null.
    /// </summary>
    private string QuTop0(string _Data ) {
        int i = 0;
        string www = string.Empty;
        if (_Data != null) {
            if (_Data.Length > 0) {
                 for (int j = 0; j < _Data.Length; j++) {
                    if (_Data.Substring(j, 1) != "0") {
                        break;
                    }

                    i++;
                }
            }
            www = _Data.Insert(i, "</color>");
            www = "<color=" + ColorId + ">" + www;
            return www;
        }
        return null;
    }
    /// <summary>
    /// Removes leading '0' characters; the scan stops at the first other character, the point
    /// included. "0101" returns "101", "0000.1000" returns ".1000", and an all-zero or empty text
    /// returns "0".
    /// </summary>
    private string QuTop02(string _Data) {
        int i = 0;
        string www = string.Empty;
        if (_Data != null) {
            if (_Data.Length > 0) {
                for (int j = 0; j < _Data.Length; j++) {
                    if (_Data.Substring(j, 1) != "0") {
                        break;
                    }

                    i++;
                }
            }

            www  = _Data.Substring(i, _Data.Length-i);

            string[] juede = www.Split('.');
            if (juede != null && juede.Length > 1) {
                if (juede[0] == "<color=" + ColorId + ">0</color>" || juede[0] == "<color=" + ColorId + ">00</color>" || juede[0] == "<color=" + ColorId + ">000</color>" || juede[0] == "<color=" + ColorId + ">000</color>" || juede[0] == "0" || juede[0] == "00" || juede[0] == "000" || juede[0] == "0000") {
                    return "0." + juede[1];
                }
            }
            if (www == "<color=" + ColorId + ">0</color>" && www == "<color=" + ColorId + ">00</color>" && www == "0" && www == "00") {
                return "0";
            }

            if (www != string.Empty && www != null) {
                return www;
            }
            else {
                return "0";
            }
        }
        return null;
    }

    /// <summary>
    /// Converts one digit or hex letter to bits without leading zeros: "A" gives "1010" and "3"
    /// gives "11". Null or empty gives null, and any other letter makes int.Parse throw.
    /// </summary>
    public string GetTwo(string sss) {
        if (sss != null && sss != string.Empty) {
            if (sss == "a" || sss == "A") {
                sss = "10";
            }
            else if (sss == "b" || sss == "B") {
                sss = "11";
            }
            else if (sss == "c" || sss == "C") {
                sss = "12";
            }
            else if (sss == "d" || sss == "D") {
                sss = "13";
            }
            else if (sss == "E" || sss == "e") {
                sss = "14";
            }
            else if (sss == "f" || sss == "F") {
                sss = "15";
            }
            int  SS = 0;
            // Digits pass the letter checks untouched and are parsed as they are.
            SS = int.Parse(sss);
            string ss = null;
            ss =  Convert.ToString(SS, 2);
            Debug.Log("转换的数值是..." + sss + "=" + ss);
            return ss;
        }

        return null;
        
    }

    /// <summary>
    /// Same letter mapping, returning the value: "C" gives 12, and null or empty gives 0.
    /// </summary>
    public int GetTwoInt(string sss) {
        if (sss != null && sss != string.Empty) {
            if (sss == "a" || sss == "A") {
                sss = "10";
            } else if (sss == "b" || sss == "B") {
                sss = "11";
            } else if (sss == "c" || sss == "C") {
                sss = "12";
            } else if (sss == "d" || sss == "D") {
                sss = "13";
            } else if (sss == "E" || sss == "e") {
                sss = "14";
            } else if (sss == "f" || sss == "F") {
                sss = "15";
            }
            int SS = 0;
            SS = int.Parse(sss);
            Debug.Log("转换的数值是..." + sss + "=" + SS);
            return int.Parse(SS.ToString());
        }

        return 0;
    }

    /// <summary>
    /// Same mapping returned as a double, for the fraction terms in WeiShuChenFa.
    /// </summary>
    public double GetTwoDouble(string sss) {
        if (sss != null && sss != string.Empty) {
            if (sss == "a" || sss == "A") {
                sss = "10";
            } else if (sss == "b" || sss == "B") {
                sss = "11";
            } else if (sss == "c" || sss == "C") {
                sss = "12";
            } else if (sss == "d" || sss == "D") {
                sss = "13";
            } else if (sss == "E" || sss == "e") {
                sss = "14";
            } else if (sss == "f" || sss == "F") {
                sss = "15";
            }
            int SS = 0;
            SS = int.Parse(sss);
            Debug.Log("转换的数值是..." + sss + "=" + SS);
            return double.Parse(SS.ToString());
        }

        return 0;
    }

    /// <summary>
    /// Point between integer and fraction in the m_Show text. It is added only when the parsed
    /// input had a fraction and the converted fraction text is not empty.
    /// </summary>
    private string GetDian(string _Data) {
        if (!m_Xiao.Equals(0) && _Data != string.Empty) {
            return ".";
        }
        return string.Empty;
    }

    /// <summary>
    /// Called from Start. It wires the convert button, the toggles and the panel's close button,
    /// then calls ShowCeBtn(2) to block the decimal side toggle, because m_InputState starts as
    /// The10.
    /// </summary>
    private void Init() {
        InitBtn();
        ToggleInit();
        CloseGuoChengBg();
        ShowCeBtn(2);
    }

    /// <summary>
    /// Enables every side toggle with m_Ce2, then disables the one at _Index with m_Ce1, so the
    /// input base cannot be picked as the target. Indexes follow m_Show: 0 binary, 1 octal, 2
    /// decimal, 3 hex.
    /// </summary>
    private void ShowCeBtn(int _Index) {
        foreach (Transform VARIABLE in m_CeToggle.transform) {
            ShowResultBtnCanDo(VARIABLE.gameObject, true);
        }

        ShowResultBtnCanDo(m_CeToggle.transform.GetChild(_Index).gameObject, false);
    }

    /// <summary>
    /// Turning off the Toggle component stops it reacting to clicks while the object stays visible.
    /// </summary>
    private void ShowResultBtnCanDo(GameObject _Btn, bool _CanDo) {
        if (_CanDo) {
            _Btn.gameObject.GetComponent<Toggle>().enabled = true;
            _Btn.GetComponent<Image>().sprite = m_Ce2;
        } else {
            _Btn.gameObject.GetComponent<Toggle>().enabled = false;
            _Btn.GetComponent<Image>().sprite = m_Ce1;
        }
    }
    #endregion
    #region 生命週期
    private void Awake() {
        AutoRotationHelper.Left();
    }

    /// <summary>
    /// Logs SiSheWuRu for sample values, including 0, a float zero and NaN, before Init wires the
    /// UI.
    /// </summary>
    void Start() {
        MonoBehaviour.print(SiSheWuRu(0));
        MonoBehaviour.print(SiSheWuRu(100.123456));
        MonoBehaviour.print(SiSheWuRu(100.123));
        MonoBehaviour.print(SiSheWuRu(100.0025001));
        MonoBehaviour.print(SiSheWuRu(101.0025));
        MonoBehaviour.print(SiSheWuRu(0f));
        MonoBehaviour.print(SiSheWuRu(Double.NaN));
        Init();
    }

    /// <summary>
    /// Superscript text for exponents 0 to 8 and -1 to -9, used in the WeiShuChenFa rows; any other
    /// value gives null.
    /// </summary>
    public string ShangBiao(int i) {
        #region
        switch (i) {
            case 0:
                return "⁰";
            case 1:
                return "¹";
            case 2:
                return "²";
            case 3:
                return "³";
            case 4:
                return "⁴";
            case 5:
                return "⁵";
            case 6:
                return "⁶";
            case 7:
                return "⁷";
            case 8:
                return "⁸";
            case -1:
                return "⁻¹";
            case -2:
                return "⁻²";
            case -3:
                return "⁻³";
            case -4:
                return "⁻⁴";
            case -5:
                return "⁻⁵";
            case -6:
                return "⁻⁶";
            case -7:
                return "⁻⁷";
            case -8:
                return "⁻⁸";
            case -9:
                return "⁻⁹";
            default:
                return null;
        }
        #endregion
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.M)) {
            float xxx = 62.115124f;
            xxx = (float)Math.Round(xxx, 2);
        }
    }

    #endregion

    #region enum
    /// <summary>
    /// Input base. The order matches m_Show and the toggle children: The2, The8, The10, The16.
    /// </summary>
    private enum InputState {
        The2,
        The8,
        The10,
        The16
    }
    #endregion

    /// <summary>
    /// Does the same work as the first delayed callback in ShowNumber, but at once: binary integer
    /// plus point and fraction, or the typed text when the input is binary.
    /// </summary>
    private void ShowErJinZhi() {
        if (m_InputState != InputState.The2) {
            string data = Qu_0(The10ChangeTo2X(m_Xiao));
            WXLLibs.Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo2X(m_Xiao) + "-" + data);
            m_Show[0].text = The10ChangeTo2(m_Zheng) + GetDian(data) + data;
        } else {
            m_Show[0].text = originalText;
            WXLLibs.Debuger.Log("得到的结果依次是-" + originalText);
        }
    }
    /// <summary>
    /// Does the same work as the second delayed callback in ShowNumber, at once: octal text, or the
    /// typed text for octal input.
    /// </summary>
    private void ShowBaJinZhi() {
        if (m_InputState != InputState.The8) {
            string data = Qu_0(The10ChangeTo8X(m_Xiao));
            WXLLibs.Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo8X(m_Xiao) + "-" + data);
            m_Show[1].text = The10ChangeTo8(m_Zheng) + GetDian(data) + data;
        } else {
            m_Show[1].text = originalText;
            WXLLibs.Debuger.Log("得到的结果依次是-" + originalText);
        }
    }

    /// <summary>
    /// Does the same work as the third delayed callback in ShowNumber: the parsed value, or the
    /// typed text for decimal input.
    /// </summary>
    private void ShowShiJinZhi() {
        if (m_InputState != InputState.The10) {
            m_Show[2].text = m_InputNumber.ToString();
        } else {
            m_Show[2].text = originalText;
            WXLLibs.Debuger.Log("得到的结果依次是-"+ originalText);
        }
    }
    /// <summary>
    /// Does the same work as the fourth delayed callback in ShowNumber: upper-case hex text, or the
    /// typed text for hex input.
    /// </summary>
    private void ShowShiLiuJinZhi() {
        if (m_InputState != InputState.The16) {
            string data = Qu_0(The10ChangeTo16X(m_Xiao));
            WXLLibs.Debuger.Log("得到的结果依次是-" + m_Xiao + "-" + The10ChangeTo16X(m_Xiao) + "-" + data);
            m_Show[3].text = The10ChangeTo16(m_Zheng) + GetDian(data) + data;
        } else {
            m_Show[3].text = originalText;
            WXLLibs.Debuger.Log("得到的结果依次是-" + originalText);
        }
    }
}
