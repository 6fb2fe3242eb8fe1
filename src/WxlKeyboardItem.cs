/*
 * Numeric input field. When its Button is clicked, it hands itself to WxlKeyboard.intance as the
 * keypad's target, then receives the typed text through SetValue. The parsed number is kept as a
 * double and read through Value. ReshInput resets it to zero and shows placeholder text.
 */
using UnityEngine;
using System;
using System.Globalization;
using UnityEngine.UI;

public class WxlKeyboardItem : MonoBehaviour 
{
    private Button inputBtn;

    private double mNumber = 0;

    private Text mShowNumber;

   

    void Start()
    {
        inputBtn = GetComponent<Button>();
        mShowNumber = transform.Find("Text").GetComponent<Text>();

        inputBtn.onClick.AddListener(() =>
        {
            FxManager.BtnClick(this.gameObject);
            if(WxlKeyboard.intance != null)
            {
                WxlKeyboard.intance.SetNowInput(this);
            }
            else
            {
                WxlDebug.Debu.LogError("WxlKeyboard.intance 没有进行初始化");
            }   
        });
    }

    public double Value
    {
        get
        {
            return mNumber;
        }
    }
    public void SetValue(string data)
    {
        // Invariant culture makes "." the decimal point. On a failed parse TryParse leaves mNumber
        // at 0, so a lone "-" shows 0.
        double.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out mNumber);
        mShowNumber.text = mNumber.ToString();
        WxlDebug.Debu.Log("得到输入值：" + mShowNumber.text);
    }

    public void ReshInput(string data = null)
    {
        if(data == null)
        {
            data = "请输入";
        }

        mNumber = 0;
        // This check allows ReshInput to be called before Start has looked up the Text.
        if (mShowNumber != null)
        {
            mShowNumber.text = data;
        }
    }
}
