/*
 * Drives one answer cell of the data panel. It finds its Text, Right and Wrong children once,
 * clears them on every Init, and on CheckData shows one of the two marks.
 */
using UnityEngine.UI;

public class WxlDataPanelInput : UnityEngine.MonoBehaviour
{
    //数据填写框
    Text mJinInput;
    UnityEngine.GameObject mRight;
    UnityEngine.GameObject mWrong;
    bool mIsInit = false;
    public void Init()
    {
        // Child lookups happen only on the first call; later calls just clear the marks and the
        // text.
        if(false ==mIsInit)
        {
            mIsInit = true;
            mJinInput = transform.Find("Text").GetComponent<Text>();
            mRight = transform.Find("Right").gameObject;
            mWrong = transform.Find("Wrong").gameObject;
        }
        
        ShowRightWrong(0);
        mJinInput.text = string.Empty;
    }
    /// <summary>
    /// 检测数据
    /// </summary>
    /// <param name="_Result"></param>
    public void CheckData(string _Result)
    {
        // Empty text shows no mark; otherwise the text must equal _Result exactly, so 5.0 checked
        // against 5 is marked wrong.
        if (string.IsNullOrEmpty(mJinInput.text))
        {
            ShowRightWrong(0);
        }
        else if (mJinInput.text.Equals(_Result))
        {
            ShowRightWrong(1);
        }
        else
        {
            ShowRightWrong(2);
        }
    }
    /// <summary>
    /// 0 不做任何表现 1 对号 2 错号 
    /// </summary>
    /// <param name="_Index"></param>
    public void ShowRightWrong(int _Index)
    {
        // Any index other than 0, 1 or 2 leaves both marks as they were.
        switch (_Index)
        {
            case 0:
                mRight.gameObject.SetActive(false);
                mWrong.gameObject.SetActive(false);
                break;
            case 1:
                mRight.gameObject.SetActive(true);
                mWrong.gameObject.SetActive(false);
                break;
            case 2:
                mRight.gameObject.SetActive(false);
                mWrong.gameObject.SetActive(true);
                break;
        }
    }
}
