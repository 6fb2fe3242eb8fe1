/*
 * Controls the data panel. The first Init stores the expected answers, wires the show/hide and
 * check buttons, and adds a WxlDataPanelInput to every child of the Data node. Each Init then
 * clears every cell and hides the panel. CheakData compares each cell with the answer at the same
 * index.
 */
using UnityEngine.UI;
using System.Collections.Generic;
public class WxlDataPanelUI : UnityEngine.MonoBehaviour
{
    string[] m_Data;
    //UI面板相关 按钮
    UnityEngine.GameObject mDataPanel;
    Button mDataPanelBtn;
    Text mDataPanelBtnText;
    Button mCheckData;

    List<WxlDataPanelInput> mAllInput;
    bool mIsInit = false;
    public void Init( string[] _Data)
    {
        if( false ==mIsInit)
        {
            mIsInit = true;
            WxlDebug.Debu.Log("UI界面初始化");
            // Only the first call keeps _Data; answers passed to later calls are ignored.
            m_Data = _Data;
            mDataPanel = transform.Find("GongNengBtn/ShowData").gameObject;

            mDataPanelBtn = transform.Find("GongNengBtn/Button/ShowData").GetComponent<Button>();
            mDataPanelBtn.onClick.AddListener
            (
                delegate
                {
                    if (mDataPanel.activeSelf)
                    {
                        ShowPanel(false);
                    }
                    else
                    {
                        ShowPanel(true);
                    }
                }
            );
            mDataPanelBtnText = mDataPanelBtn.transform.Find("Text").GetComponent<Text>();

            mCheckData = transform.Find("GongNengBtn/Button/CheckData").GetComponent<Button>();
            mCheckData.onClick.AddListener(CheakData);



            mAllInput = new List<WxlDataPanelInput>();
            // Cells are added in child order, and that order pairs them with m_Data, so m_Data
            // needs at least as many entries as there are children.
            foreach (UnityEngine.Transform item in transform.Find("GongNengBtn/ShowData/ShowWindow/Data/").transform)
            {
                mAllInput.Add(item.gameObject.AddComponent<WxlDataPanelInput>());
            }
        }
        for (int a = 0; a < mAllInput.Count; a++)
        {
            mAllInput[a].Init();
        }
        // Hiding the panel also sets the button label; CleanAllRight then runs each cell's Init a
        // second time.
        ShowPanel(false);
        CleanAllRight();
    }

    public void Exit()
    {
        ShowPanel(false);
    }

    /// <summary>
    /// 数据进行清除
    /// </summary>
    void CleanAllRight()
    {
        for (int a = 0; a < mAllInput.Count; a++)
        {
            mAllInput[a].Init();
        }
    }

    /// <summary>
    /// 检测数据
    /// </summary>
    void CheakData()
    {
        WxlDebug.Debu.Log("开始检测数据");
        for (int a = 0; a < mAllInput.Count; a++)
        {
            mAllInput[a].CheckData(m_Data[a]);
        }
    }
    /// <summary>
    /// 显示数据
    /// </summary>
    /// <param name="_IsShow"></param>
    public void ShowPanel(bool _IsShow)
    {
        SetDataPanelShow(_IsShow);
        // The label is chosen from the panel's activeSelf after it is set, so the button text
        // follows what is actually shown.
        if(mDataPanel.activeSelf)
        {
            SetDataPanelBtnText("关闭面板");
        }
        else
        {
            SetDataPanelBtnText("打开面板");
        }
    }
    /// <summary>
    /// 设置数据面板的状态
    /// </summary>
    /// <param name="_IsShow"></param>
    void SetDataPanelShow(bool _IsShow)
    {
        mDataPanel.SetActive(_IsShow);
    }
    /// <summary>
    /// 设置数据按钮的显示
    /// </summary>
    /// <param name="_Text"></param>
    void SetDataPanelBtnText(string _Text)
    {
        mDataPanelBtnText.text = _Text;
    }
}
