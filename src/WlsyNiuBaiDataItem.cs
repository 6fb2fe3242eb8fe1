/*
 * Runs the result panel of the measurement screen. It has text slots that receive measured times,
 * an input field whose text is compared with an expected answer, and right/wrong markers plus a
 * result object that the comparison switches on or off. Init clears all of these, and CheckData
 * sets the markers by an exact string match.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;
public class WlsyNiuBaiDataItem : MonoBehaviour
{
    #region AR牛摆数据数组
    public Text[] mPanShowText;
    public Text[] mJinShowText;

    public GameObject mJinResult;
    public Text mJinInput;

    private bool mIsInit = false;
    public GameObject mRight;
    public GameObject mWrong;
    #endregion

    public void Init()
    {
        // mIsInit only stops the log from repeating; the resets below run on every call.
        if (!mIsInit)
        {
            mIsInit = true;
            Debu.Log("扭摆UI界面处理");
        }
        ShowRightWrong(0);
        SetBaiFenIsShow(false);
        InitText();
    }


    void InitText()
    {
        for (int i = 0; i < mPanShowText.Length; i++)
        {
            mPanShowText[i].text = string.Empty;
        }

        for (int i = 0; i < mJinShowText.Length; i++)
        {
            mJinShowText[i].text = string.Empty;
        }

        mJinInput.text = string.Empty;
    }

    /// <summary>
    /// 检验结果
    /// </summary>
    public void CheckData(string _Result)
    {
        // Empty input hides both markers instead of counting as wrong, and leaves the result
        // object as it was.
        if (string.IsNullOrEmpty(mJinInput.text))
        {
            ShowRightWrong(0);
            return;
        }

        // This is an ordinal comparison of the whole text, so "6.021" matches "6.021" but "6.0210"
        // or " 6.021" do not.
        if (mJinInput.text.Equals(_Result))
        {
            ShowRightWrong(1);
            SetBaiFenIsShow(true);
        }
        else
        {
            ShowRightWrong(2);
        }
    }


    /// <summary>
    /// 设置结果是否显示的接口
    /// </summary>
    void SetBaiFenIsShow(bool _IsShow)
    {
        mJinResult.SetActive(_IsShow);
    }

    /// <summary>
    /// 显示验证对应的结果
    /// </summary>
    /// <param name="_Index"></param>
    public void ShowRightWrong(int _Index)
    {
        // 0 hides both markers, 1 shows only the right one and 2 shows only the wrong one; any
        // other value changes nothing.
        switch (_Index)
        {
            case 0://初始化
                mRight.gameObject.SetActive(false);
                mWrong.gameObject.SetActive(false);
                break;
            case 1://成功
                mRight.gameObject.SetActive(true);
                mWrong.gameObject.SetActive(false);
                break;
            case 2://失败
                mRight.gameObject.SetActive(false);
                mWrong.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
}
