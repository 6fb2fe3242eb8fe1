/*
 * Makes a tappable field that shows text set by the number pad and exposes it as a number. A click
 * makes this item the pad's target and shows "|" while editing. The pad later calls SetValue with
 * the typed text, and Value parses whatever the field currently displays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class KeyboardItemForDORDALIA : MonoBehaviour
{
    private Button inputBtn;

    /// <summary>
    /// 输入的数字显示存储
    /// </summary>
    private double mNumber = 0;
    public double Value
    {
        get
        {
            try
            {
                // The displayed text is parsed directly, so "3.5" gives 3.5. A prompt, "|" or
                // other non-numeric text gives -8888888 instead.
                return double.Parse(mShowNumber.text);
            }
            catch (Exception)
            {

                return -8888888;
            }
        }
    }
    private Text mShowNumber;

    //没有输入时的提示
    public string InputTiShi;

    // Use this for initialization
    void Start()
    {
        inputBtn = GetComponent<Button>();
        mShowNumber = transform.Find("Text").GetComponent<Text>();
        // Starting empty makes the field show its prompt at once.
        SetValue(string.Empty);

        inputBtn.onClick.AddListener(() =>
        {
            if (KeyboardForDORDALIA.intance != null)
            {
                KeyboardForDORDALIA.intance.SetNowInput(this);
                // This cursor mark stays until the pad commits and calls SetValue.
                mShowNumber.text = "|";
            }
            else
            {
                Debug.LogError("WxlKeyboard.intance 没有进行初始化");
            }
        });
    }

    public void SetValue(string data)
    {
        try
        {
            string showdata = data;
            // Empty input is replaced by InputTiShi, or by a built-in prompt when InputTiShi is
            // empty.
            if (showdata == string.Empty || showdata == null || showdata == string.Empty)
            {
                if (InputTiShi == string.Empty)
                {
                    showdata = "请输入";
                }
                else
                {
                    showdata = InputTiShi;
                }
            }
            mShowNumber.text = showdata;
            Debug.Log("得到输入值：" + mShowNumber.text);
        }
        catch (Exception)
        {
            print("无法转化");
        }
    }

    /// <summary>
    /// Resets the display to the given text, or to the default prompt when none is passed. The null
    /// check allows calls before Start has found the Text.
    /// </summary>
    public void ReshInput(string data = null)
    {
        if (data == null)
        {
            data = "请输入";
        }

        mNumber = 0;
        if (mShowNumber != null)
        {
            mShowNumber.text = data;
        }
    }
}
