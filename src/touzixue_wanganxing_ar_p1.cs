/*
 * Three rows (m_Line) each hold T and PT inputs and share one FV input found by path. A row's
 * button parses the three values and fills four outputs at 0, 0.5, 1 and 1.5 s: the simple return,
 * the simple interest rate, the compound rate and the continuous rate, each shown to five
 * decimals. The reset button clears the rows and the shared FV, and sets m_GuoZhai to 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
/// <summary>
/// 章
/// 根据原教材修改后终版：15:22 2017/9/12
/// 1.1 货币的时间价值
/// 1.1.1 现值和终值
/// 1.1.2 货币时间价值的表示和利率
/// 1.1.3 投资收益率
/// 1.1.4 单利与复利
/// </summary>
public class touzixue_wanganxing_ar_p1 : MonoBehaviour
{
    /// <summary>
    /// m_JiSuan[i] drives m_Line[i] for i = 0 to 2. Each line needs the children "T", "PT" and
    /// "Show (1)" to "Show (4)", each with a "Text" child.
    /// </summary>
    public Button[] m_JiSuan;
    public GameObject[] m_Line;
    public Button m_ChongZhi;
    public InputField m_Demo;
    public InputField m_GuoZhai;

    public GameObject m_Tishi;
    // Use this for initialization
    void Awake()
    {
        Debuger.Log("投资学（王安兴）_章");
        AutoRotationHelper.Left();
    }
    void Start()
    {
        m_Demo.onValueChanged.AddListener((string m) =>
        {
            Debuger.Log("sssssssss");
        });
        m_Demo.onEndEdit.AddListener((string m) =>
        {
            Debuger.Log("wwwwwwwwwwwww");
        });
        Init();
    }

    void Init()
    {
        // The fields are cleared before the listeners are attached.
        ChongZhiMain();
        InitBtn();
    }

    void InitBtn()
    {
        m_JiSuan[0].onClick.AddListener(() =>
        {
            StartCoroutine(ShowAll(m_Line[0]));
        });
        m_JiSuan[1].onClick.AddListener(() =>
        {
            StartCoroutine(ShowAll(m_Line[1]));
        });
        m_JiSuan[2].onClick.AddListener(() =>
        {
            StartCoroutine(ShowAll(m_Line[2]));
        });
        m_ChongZhi.onClick.AddListener(() =>
        {
            ChongZhiMain();
        });
    }

    void ChongZhiMain()
    {
        ChongZhi(m_Line[0]);
        ChongZhi(m_Line[1]);
        ChongZhi(m_Line[2]);
        // The shared FV field is cleared once per row, three times in total, because ChongZhi
        // clears it for every row.
        m_GuoZhai.text = 100.ToString();
    }


    IEnumerator HeJi()
    {
        // ShowAll yields only once, after scheduling its delayed outputs, so each row is started
        // one frame after the previous one rather than after its outputs appear.
        yield return StartCoroutine(ShowAll(m_Line[0]));
        yield return StartCoroutine(ShowAll(m_Line[1]));
        yield return StartCoroutine(ShowAll(m_Line[2]));
    }

    void ChongZhi(GameObject m_Data)
    {
        //FV,PV,T
        m_Data.transform.Find("T").GetComponent<InputField>().text = string.Empty;
        m_Data.transform.Find("PT").GetComponent<InputField>().text = string.Empty;
        GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text = string.Empty;
        //t1,t2,t3,t4
        m_Data.transform.Find("Show (1)").Find("Text").GetComponent<Text>().text = string.Empty;
        m_Data.transform.Find("Show (2)").Find("Text").GetComponent<Text>().text = string.Empty;
        m_Data.transform.Find("Show (3)").Find("Text").GetComponent<Text>().text = string.Empty;
        m_Data.transform.Find("Show (4)").Find("Text").GetComponent<Text>().text = string.Empty;


    }
    IEnumerator ShowAll(GameObject m_Data)
    {
        try
        {
            float m_T = StringFloat(m_Data.transform.Find("T").GetComponent<InputField>().text.ToString());
            float m_PT = StringFloat(m_Data.transform.Find("PT").GetComponent<InputField>().text.ToString());
            float m_FV = StringFloat(GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text.ToString());
            m_Data.transform.Find("Show (1)").Find("Text").GetComponent<Text>().text = JiSuanFuLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());

            // The delayed callbacks capture the already-parsed values, so editing the inputs after
            // clicking does not change the later outputs.
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
            {
                m_Data.transform.Find("Show (2)").Find("Text").GetComponent<Text>().text = JiSuanDanLiLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            }));
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
            {
                m_Data.transform.Find("Show (3)").Find("Text").GetComponent<Text>().text = JiSuanFuLiLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            }));
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.5f, () =>
            {
                m_Data.transform.Find("Show (4)").Find("Text").GetComponent<Text>().text = JiSuanLianXuFuLiLiLv(m_T, m_PT, m_FV).ToString(GetJiWei());
            }));

        }
        catch (Exception)
        {
            StartCoroutine(TiShi(2, "对不起，无法计算，请保证所有输入，均为数字！"));
            throw;
        }


        yield return null;
    }

    string GetJiWei()
    {
        // Five fixed decimals; for example, 0.1 is shown as 0.10000.
        return "0.00000";
    }


    float StringFloat(string m_Data)
    {
        // Parsing follows the current culture's number format.
        return (float)Convert.ToDouble(m_Data);
    }


    /// <summary>
    /// 收益率计算
    /// </summary>
    /// <param name="m_T"></param>
    /// <param name="m_PT"></param>
    /// <param name="m_FV"></param>
    /// <returns></returns>
    float JiSuanFuLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log(string.Format("收益率计算，输入的数字为{0}--{1}--{2}", m_T, m_PT, m_FV));
        // Example: FV 110 and PV 100 give 0.1. A PT of 0 yields an infinite or NaN float, not an
        // exception, so no prompt appears.
        return (m_FV / m_PT) - 1;
    }

    /// <summary>
    /// 单利利率计算
    /// </summary>
    /// <param name="m_T"></param>
    /// <param name="m_PT"></param>
    /// <param name="m_FV"></param>
    /// <returns></returns>
    float JiSuanDanLiLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log(string.Format("单利利率计算，输入的数字为{0}--{1}--{2}", m_T, m_PT, m_FV));
        // Example: FV 110, PV 100 and T 2 give 0.05.
        return 1 / m_T * ((m_FV / m_PT) - 1);
    }

    /// <summary>
    /// 复利利率计算
    /// </summary>
    /// <param name="m_T"></param>
    /// <param name="m_PT"></param>
    /// <param name="m_FV"></param>
    /// <returns></returns>
    double JiSuanFuLiLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log(string.Format("复利利率计算，输入的数字为{0}--{1}--{2}", m_T, m_PT, m_FV));
        // Example: FV 121, PV 100 and T 2 give 1.21^0.5 - 1 = 0.1.
        return System.Math.Pow(m_FV / m_PT, 1 / m_T) - 1;
    }

    /// <summary>
    /// 连续复利利率计算
    /// </summary>
    /// <param name="m_T"></param>
    /// <param name="m_PT"></param>
    /// <param name="m_FV"></param>
    /// <returns></returns>
    double JiSuanLianXuFuLiLiLv(float m_T, float m_PT, float m_FV)
    {
        Debuger.Log(string.Format("连续复利利率计算，输入的数字为{0}--{1}--{2}", m_T, m_PT, m_FV));
        // Example: FV 121, PV 100 and T 2 give ln(1.21) / 2, about 0.0953.
        double dd = Math.Log(m_FV / m_PT);
        return 1 / m_T * dd;
    }







    private IEnumerator TiShi(float m_Time, string n_Data)
    {
        if (m_Tishi.gameObject != null)
        {
            // Overlapping calls share one panel, so an earlier timer can hide a later message
            // before its own time is up.
            m_Tishi.gameObject.SetActive(true);
            m_Tishi.gameObject.transform.Find("BG/Text").GetComponent<Text>().text = n_Data;
            yield return new WaitForSeconds(m_Time);
            m_Tishi.gameObject.SetActive(false);
        }
    }
}
