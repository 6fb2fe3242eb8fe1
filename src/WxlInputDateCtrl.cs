using UnityEngine;
using UnityEngine.UI;

public class WxlInputDateCtrl : MonoBehaviour {

    private GameObject mRight;
    private GameObject mWrong;

    private InputField mInputText;

	// Use this for initialization
	void Start () {
        // Checks an InputField's text against an expected answer and shows the child "Right" or
        // "Wrong" object. Both markers are hidden before each check and on clearing.
        mRight = transform.Find("Right").gameObject;
        mWrong = transform.Find("Wrong").gameObject;

        mInputText = GetComponent<InputField>();
        mInputText.text = string.Empty;
        Clean();
    }

    public void CheckResult(string _Result)
    {
        Clean();
        // Empty input shows neither marker. Otherwise the match is exact and case-sensitive.
        if (!string.IsNullOrEmpty(mInputText.text))
        {
            if (mInputText.text.Equals(_Result))
            {
                mRight.SetActive(true);
            }
            else
            {
                mWrong.SetActive(true);
            }
        }
    }

    public void Clean()
    {
        // Only mRight is checked, which guards calls made before Start has found the children.
        if (mRight != null)
        {
            mRight.SetActive(false);
            mWrong.SetActive(false);
        }
    }

    public void TextClean()
    {
        if (mInputText != null)
        {
            mInputText.text = string.Empty;
        }
        Clean();
    }
}
