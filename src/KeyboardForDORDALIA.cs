/*
 * Implements an on-screen number pad that types into one KeyboardItemForDORDALIA at a time. Awake
 * publishes the instance in a static field, and Init wires every direct child of Bg/Number and
 * Bg/Key as a button, finds the display texts and then hides the pad. An input item calls
 * SetNowInput to choose itself as the target and show the pad. Sure or Close then writes the
 * buffer into that item through ReshNumber, clears the buffer and hides the pad again.
 */
using UnityEngine;
using System.Text;
using System;
using UnityEngine.UI;

public class KeyboardForDORDALIA : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and read by KeyboardForDORDALIA's input items to reach the pad.
    /// </summary>
    public static KeyboardForDORDALIA intance;
    private KeyboardItemForDORDALIA mNowInput;
    private GameObject numberParent;
    private GameObject keyParent;
    private Button close;
    private Text showData;
    private Text Placeholder;
    /// <summary>
    /// Text typed so far; ReshNumber empties it after each commit.
    /// </summary>
    private StringBuilder data = new StringBuilder();

    private void Awake()
    {
        intance = this;
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        numberParent = transform.Find("Bg").Find("Number").gameObject;
        if (numberParent != null)
        {
            // Each digit key appends its own GameObject name, so a child named "7" types 7.
            AddButtonParent(numberParent, (m) =>
            {
                data.Append(m.name);
                SetShowData(data.ToString());
            });
            Debug.Log("数字按钮组初始化完毕");
        }

        keyParent = transform.Find("Bg").Find("Key").gameObject;
        if (keyParent != null)
        {
            AddButtonParent(keyParent, (m) =>
            {
                Debug.Log(m.name);
                // Function keys are chosen by GameObject name; any other name changes nothing but
                // still refreshes the display.
                switch (m.name)
                {
                    case "-":
                        // A minus sign is accepted only as the first character. With "12"
                        // buffered, pressing "-" leaves it as "12".
                        if (data.Length == 0)
                        {
                            data.Append("-");
                        }
                        break;
                    case ".":
                        data.Append(".");
                        break;
                    case "Delete":
                        if (data.Length != 0)
                        {
                            // Shortening Length drops the last character, so "12." becomes "12".
                            data.Length = data.Length - 1;
                        }
                        break;
                    case "Sure":
                        ReshNumber();
                        break;
                    case "Close":
                        // Close commits like Sure. ReshNumber empties the buffer, so the display
                        // shows the placeholder prompt.
                        this.ReshNumber();
                        SetShowData(data.ToString());
                        break;
                }
                SetShowData(data.ToString());
            }
            );
            Debug.Log("功能按钮组初始化完毕");
        }
        showData = transform.Find("Bg").Find("InputField").Find("ShowDataTxt").GetComponent<Text>();
        if (showData)
        {
            Debug.Log("ShowDataTxt初始化完毕");
        }
        Placeholder = transform.Find("Bg").Find("InputField").Find("Placeholder").GetComponent<Text>();
        if (Placeholder)
        {
            Debug.Log("Placeholder初始化完毕");
        }
        // Hiding here does not clear intance, because Awake already ran. SetNowInput can
        // reactivate the pad, and Start, with this Init, does not run again.
        ShowNumberKeyBoard(false);
    }

    /// <summary>
    /// Placeholder text appears only when the display is empty.
    /// </summary>
    void SetShowData(string data)
    {
        showData.text = data;
        if (showData.text != string.Empty)
        {
            Placeholder.text = string.Empty;
        }
        else
        {
            Placeholder.text = "Enter text...";
        }
    }

    /// <summary>
    /// 刷新动态按钮
    /// </summary>
    private void ReshNumber()
    {
        // Needs SetNowInput to have chosen a target first. Otherwise mNowInput has no item to
        // write to.
        mNowInput.SetValue(data.ToString());
        data.Length = 0;
        ShowNumberKeyBoard(false);
    }

    /// <summary>
    /// Called from an input item's click; the chosen item receives the next committed value.
    /// </summary>
    public void SetNowInput(KeyboardItemForDORDALIA input)
    {
        mNowInput = input;
        ShowNumberKeyBoard(true);
    }

    private void ShowNumberKeyBoard(bool isShow)
    {
        if (isShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Reuses an existing DraButtonItemForDORDALIA, replacing its earlier action; a null button is
    /// ignored.
    /// </summary>
    public void AddButton(GameObject button, Action<GameObject> btnDo)
    {
        if (button != null)
        {
            DraButtonItemForDORDALIA temp = button.GetComponent<DraButtonItemForDORDALIA>();
            if (temp == null)
            {
                temp = button.AddComponent<DraButtonItemForDORDALIA>();
            }
            // The component adds its click listener in its own Start. The action is stored here,
            // not wired to the Button directly.
            temp.SetBtnEvent(btnDo);
        }
    }

    /// <summary>
    /// Only direct children are wired. A key nested deeper under Number or Key gets no action.
    /// </summary>
    public void AddButtonParent(GameObject allBtn, Action<GameObject> btnDo)
    {
        if (allBtn.transform.childCount != 0)
        {
            foreach (Transform tran in allBtn.transform)
            {
                AddButton(tran.gameObject, btnDo);
            }
        }
    }


    private void Destroy()
    {
        intance = null;
    }
}
