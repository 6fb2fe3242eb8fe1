/*
 * Works through a 3x3 determinant by the diagonal rule. The title buttons switch between a
 * demonstration panel, whose caption children ShowText reveals one at a time, and a calculation
 * panel with nine keyboard inputs and seven result rows. On its first press after a reset, Next
 * fills every row; each press then reveals one row, and the eighth press hides the rows again.
 * Reset also sets the inputs back to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_duijiaoxian_2018517 : MonoBehaviour
{
    public GameObject m_ButtonParent;
    public GameObject duiJiaoXianPanel;
    public GameObject jiSuanPanel;
    public string[] state1Sound;
    public GameObject titleBtnParent;
    public Button m_RePlay;
    public GameObject m_InputKeyboard;


    #region 计算

    public GameObject bianLiang9;
    public GameObject resultShow7;

    List<WxlKeyboardItem> bianLiang;
    List<Text> showText7;

    bool isInit;

    public Button jiSuanInit;
    public Button jiSuanNext;
    int showIndex;
    Text nextBtnText;
    public Image inputZheZhao;
    #endregion

    #region 文字提示部分

    public GameObject m_AllShowText;
    int m_ShowTextIndex;
    GameObject m_ShowText;

    #endregion
    void Start()
    {
        //初始化开启输入面板
        m_InputKeyboard.SetActive(true);

        // Only children named "Button (1)" and "Button (2)" change the state. Any other button
        // under the parent still gets the click effect and highlight, and still stops the sound.
        DraButtonManager.AddButtonParent(m_ButtonParent, (GameObject m) =>
        {
            FxManager.BtnClick(m.gameObject, 0.8f, 0.3f);
            FxManager.ShowBtnColor(m.gameObject, FxManager.GetAllImageFromParent(titleBtnParent), 0.6f);

            if (WxlManagerCtrl.SoundManager!=null)
            {
                WxlManagerCtrl.SoundManager.Stop();
            }
            switch (m.name)
            {
                case "Button (1)":
                    ChangeState("Show");
                    break;
                case "Button (2)":
                    ChangeState("Input");
                    break;
            }

        });

        m_RePlay.onClick.AddListener(()=> {
            CloseOrShowText(true);
        });

        // JiSuanInit must run first, because the reset done in AllInit walks the bianLiang and
        // showText7 lists that JiSuanInit creates.
        JiSuanInit();
        ChangeState("AllInit");
    }

    void ChangeState(string _StateName)
    {
        switch (_StateName)
        {
            case "AllInit":
                JiSuanGuoChengResh();
                PanelChange();
                FxManager.ShowBtnColor(titleBtnParent.transform.GetChild(0).gameObject, FxManager.GetAllImageFromParent(titleBtnParent), 0.6f);
                break;
            case "Show":
                PanelChange();
                CloseOrShowText(true);
                break;
            case "Input":
                JiSuanGuoChengResh();
                PanelChange(false);
                CloseOrShowText(false);
                break;
        }
    }

    void PanelChange(bool isShow = true)
    {
        duiJiaoXianPanel.SetActive(isShow);
        jiSuanPanel.SetActive(!isShow);
    }

    #region 计算

    void JiSuanInit()
    {
        nextBtnText = jiSuanNext.GetComponentInChildren<Text>();

        bianLiang = new List<WxlKeyboardItem>();
        showText7 = new List<Text>();

        foreach (Transform item in bianLiang9.transform)
        {
            bianLiang.Add(item.GetComponent<WxlKeyboardItem>());
        }

        foreach (Transform item in resultShow7.transform)
        {
            // Each result row is a child of resultShow7. The Text found under the row's "Text"
            // child is filled in, and that Text's parent object is what gets shown or hidden for
            // the row.
            showText7.Add(item.transform.Find("Text").GetComponentInChildren<Text>());
        }

        jiSuanInit.onClick.AddListener(() =>
        {
            FxManager.BtnClick(jiSuanInit.gameObject, 0.8f, 0.3f);
            JiSuanGuoChengResh();
        });

        jiSuanNext.onClick.AddListener(() =>
        {
            FxManager.BtnClick(jiSuanNext.gameObject, 0.8f, 0.3f);
            YingYongJiSuanNext();
        });
    }

    /// <summary>
    /// 下一步按钮的逻辑
    /// </summary>
    public void YingYongJiSuanNext()
    {
        // Trace from a reset. Presses 1 to 7 reveal rows 0 to 6 and leave showIndex at 1 to 7, and
        // press 1 also computes every row. Presses 1 to 5 set the results label, press 6 leaves
        // the label unchanged and press 7 sets the return label. Press 8 reveals nothing and
        // resets the rows while keeping the inputs.
        if (!isInit)
        {
            isInit = true;
            Jiuan();
        }

        if (showIndex < showText7.Count)
        {
            inputZheZhao.gameObject.SetActive(true);
            showText7[showIndex].transform.parent.gameObject.SetActive(true);
        }

        showIndex++;
        if (showIndex.Equals(0))
        {
            SetNextBtnText("展开");
        }
        else if (showIndex > 0 && showIndex < 6)
        {
            SetNextBtnText("计算结果");
        }
        else if (showIndex.Equals(7))
        {
            SetNextBtnText("返回");
        }
        else if (showIndex.Equals(8))
        {
            JiSuanGuoChengResh(false);
        }
    }

    /// <summary>
    /// 设置下一步按钮上显示的文字
    /// </summary>
    /// <param name="data"></param>
    void SetNextBtnText(string data)
    {
        if (nextBtnText != null)
        {
            nextBtnText.text = data;
        }
    }

    /// <summary>
    /// 计算过程的重置 
    /// _IsClean 重置变量的控制
    /// </summary>
    void JiSuanGuoChengResh(bool _IsClean = true)
    {
        // Clearing isInit makes the next Next press recompute from the current inputs. With
        // _IsClean false, the nine inputs keep their values.
        isInit = false;
        showIndex = 0;
        inputZheZhao.gameObject.SetActive(false);
        if (_IsClean)
        {
            foreach (WxlKeyboardItem item in bianLiang)
            {
                item.ReshInput("0");
            }
        }
      
        foreach (Text item in showText7)
        {
            item.text = string.Empty;
            item.transform.parent.gameObject.SetActive(false);
        }
        SetNextBtnText("展开");
    }

    void Jiuan()
    {
        // The nine inputs are read in the child order of bianLiang9 as a row-major matrix. This
        // needs at least nine inputs and at least seven result rows.
        double[] allData = new double[9];
        for (int i = 0; i < allData.Length; i++)
        {
            allData[i] = bianLiang[i].Value;
        }

        string[] shuZi = new string[9];
        for (int i = 0; i < shuZi.Length; i++)
        {
            // A negative number is shown in parentheses inside a product, so -2 appears as (-2).
            if (allData[i] >= 0)
            {
                shuZi[i] = allData[i].ToString();
            }
            else
            {
                shuZi[i] = "(" + allData[i] + ")";
            }

        }

        // Rows 0 to 2 hold the added diagonal products and rows 3 to 5 the subtracted ones, which
        // are shown without a sign. Row 6 is the signed total; for inputs 1 to 9 it is 45 + 84 +
        // 96 - 105 - 48 - 72 = 0.
        showText7[0].text = shuZi[0] + "*" + shuZi[4] + "*" + shuZi[8];
        showText7[1].text = shuZi[1] + "*" + shuZi[5] + "*" + shuZi[6];
        showText7[2].text = shuZi[2] + "*" + shuZi[7] + "*" + shuZi[3];
        showText7[3].text = shuZi[2] + "*" + shuZi[4] + "*" + shuZi[6];
        showText7[4].text = shuZi[5] + "*" + shuZi[7] + "*" + shuZi[0];
        showText7[5].text = shuZi[8] + "*" + shuZi[3] + "*" + shuZi[1];
        showText7[6].text = (allData[0] * allData[4] * allData[8] + allData[1] * allData[5] * allData[6] + allData[2] * allData[7] * allData[3] - allData[2] * allData[4] * allData[6] - allData[5] * allData[7] * allData[0] - allData[8] * allData[3] * allData[1]).ToString();
    }
    #endregion

    /// <summary>
    /// 播放背景声音
    /// </summary>
    /// <param name="soundName"></param>
    public void PlaySound(string soundName)
    {
        if (WxlManagerCtrl.SoundManager!=null)
        {
            WxlManagerCtrl.SoundManager.Play(soundName, null);
        }
    }


    #region 文字提示部分
    void CloseOrShowText(bool _IsShow)
    {
        if (m_AllShowText!=null)
        {
            // Resetting the index makes the captions start again from the first child each time
            // the text is shown or hidden.
            m_ShowTextIndex = 0;
            m_AllShowText.SetActive(_IsShow);
            if (_IsShow)
            {
                foreach (Transform item in m_AllShowText.transform)
                {
                    item.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 显示动画提示底部文字
    /// </summary>
    public void ShowText()
    {
        if (m_ShowText!=null)
        {
            m_ShowText.SetActive(false);
        }
        // Each call hides the previous caption and shows the next child. Calling more times than
        // there are children since the last reset throws.
        m_ShowText = m_AllShowText.transform.GetChild(m_ShowTextIndex).gameObject;
        m_ShowText.SetActive(true);
        m_ShowTextIndex++;
    }
    #endregion
}
