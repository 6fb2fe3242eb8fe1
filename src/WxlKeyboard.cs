/*
 * On-screen numeric keypad. A WxlKeyboardItem registers itself through SetNowInput, which shows
 * the keypad. Digit buttons append to a text buffer and the key buttons edit that buffer. Sure or
 * close commits the buffer to the current item and hides the keypad. Items find the keypad through
 * the static intance, which Start sets before hiding the object, so the keypad must be active at
 * scene start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class WxlKeyboard : MonoBehaviour {

    public static WxlKeyboard intance;

    private WxlKeyboardItem mNowInput;

    private System.Text.StringBuilder data = new System.Text.StringBuilder();
    private static Dictionary<string, int> mNumberData;
    private static Dictionary<string, int> mKeyData;

    public GameObject numberParent;
    public GameObject keyParent;
    public Button close;

    public Text showData;

    void Start ()
    {
        intance = this;

        DraButtonManager.AddButtonParent(numberParent, m =>
        {
            FxManager.BtnClick(m);
            // The clicked button's GameObject name is appended as-is, so each child of
            // numberParent must be named with the characters it enters.
            data.Append(m.name);
            
            SetShowData(data.ToString());
        });

        DraButtonManager.AddButtonParent(keyParent, m => 
        {
            WxlDebug.Debu.Log(m.name);
            FxManager.BtnClick(m);

            switch (m.name)
            {
                case "Jia":
                    
                    break;
                case "Jian":
                    // Minus only adds a leading sign: on an empty buffer it appends "-", and
                    // otherwise it does nothing.
                    if(data.Length == 0)
                    {
                        data.Append("-");
                    }
                    break;
                case "Cheng":
                    
                    break;
                case "Chu":
                    
                    break;
                case "Dian":
                    data.Append(".");
                    break;
                case "ShanChu":
                    if(data.Length != 0)
                    {
                        // Shortening Length by one removes the last character typed.
                        data.Length = data.Length - 1; 
                    }
                    break;
                case "Sure":
                    ReshNumber();
                    break;
            }

            SetShowData(data.ToString());
        });

        close.onClick.AddListener(() =>
        {
            FxManager.BtnClick(close.gameObject);
            ReshNumber();
            SetShowData(data.ToString());
        });
        //隐藏
        ShowNumberKeyBoard(false);
    }

    private void SetShowData(string data)
    {
        showData.text = data;
    }

    private void ReshNumber()
    {
        // An empty buffer leaves the current item's value unchanged. In every case the buffer is
        // then cleared and the keypad hidden, so the next entry starts fresh.
        if(data.Length != 0)
        {
            if(mNowInput != null)
            {
                mNowInput.SetValue(data.ToString());
            }     
        }
        data.Length = 0;

        ShowNumberKeyBoard(false);
    }

    public void SetNowInput(WxlKeyboardItem input)
    {
        // The target stays set after a commit until another item calls this.
        mNowInput = input;
        ShowNumberKeyBoard(true);
    }

    private void ShowNumberKeyBoard(bool isShow)
    {
        if(isShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }


    private void Destroy()
    {
        intance = null;
    }
}
