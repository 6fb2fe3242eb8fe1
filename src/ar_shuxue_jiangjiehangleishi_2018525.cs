/*
 * Each of eight buttons shows the allState child with the same name, switches to the btnOn sprite
 * and sets its flag. Once all eight flags are set, the result button appears. It opens a panel
 * with typed text and starts the "BG (1)" sound a second later, and the back-to-main button
 * returns to the start. Every state change first clears the flags and sprites and hides every
 * allState child, so the eight buttons must be pressed again each time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_jiangjiehangleishi_2018525 : MonoBehaviour
{
    public GameObject[] AllBtn;
    public GameObject allState;
    public Sprite btnOn;
    public Sprite btnOff;
    private int index;
    public GameObject resultPanel;

    bool[] allSoundFlog = new bool[] { false,false,false,false,false,false,false,false };
    public Button m_ShowResultBtm;
    public GameObject m_Back;
    public GameObject m_BackToMain;


    void Start()
    {
        DraButtonManager.AddButton(AllBtn, BtnDo);
        m_ShowResultBtm.onClick.AddListener(() => {
            ChangeState("OpenTextPanel");
        });
        m_BackToMain.transform.Find("Button").GetComponent<Button>().onClick.AddListener(()=> {
            ChangeState("AllInit");
        });
        ChangeState("AllInit");
    }

    void ChangeState(string _StateName)
    {
        // The loop covers the eight flags and indexes AllBtn with the same i, so AllBtn needs at
        // least eight entries.
        for (int i = 0; i < allSoundFlog.Length; i++)
        {
            allSoundFlog[i] = false;
            AllBtn[i].GetComponent<Image>().sprite = btnOff;
        }
        Open();
        switch (_StateName)
        {
            case "AllInit":
                m_ShowResultBtm.gameObject.SetActive(false);
                ChangeBackBtn("Back");
                resultPanel.SetActive(false);
                if (WxlManagerCtrl.SoundManager!=null)
                {
                    WxlManagerCtrl.SoundManager.Stop();
                }
                break;
            case "OpenTextPanel":
                Open();
                m_ShowResultBtm.gameObject.SetActive(false);
                ChangeBackBtn("BackToMain");
                StartCoroutine(ShowPanelSound());
                break;
        }
    }

    void ChangeBackBtn(string _BtnName)
    {
        m_Back.SetActive(false);
        m_BackToMain.SetActive(false);
        switch (_BtnName)
        {
            case "Back":
                m_Back.SetActive(true);
                break;
            case "BackToMain":
                m_BackToMain.SetActive(true);
                break;
        }
    }

    void BtnDo(GameObject obj)
    {
        FxManager.BtnClick(obj, 0.8f, 0.3f);
        obj.GetComponent<Image>().sprite = btnOn;
        PlaySound(obj);
        Open(obj.name);
    }

    /// <summary>
    /// 界面展示
    /// </summary>
    void Open(string showName = null)
    {
        foreach (Transform item in allState.transform)
        {
            // When no name is given, every child is hidden.
            if (showName != null && item.name== showName)
            {
               item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 声音播放
    /// </summary>
    void PlaySound(GameObject obj)
    {
        // The eighth character of the button name (index 7) must be a digit from 1 to 8; a '3'
        // there sets flag 2. Any other character makes the parse or the array index throw.
        char index = obj.name[7];
        allSoundFlog[int.Parse(index.ToString()) - 1] = true;

        // The loop returns at the first unset flag, so the result button appears only once all
        // eight are set. Pressing the same button twice just sets its flag again.
        for (int i = 0; i < allSoundFlog.Length; i++)
        {
            if (!allSoundFlog[i])
            {
                return;
            }
        }
        m_ShowResultBtm.gameObject.SetActive(true);
    }

    /// <summary>
    /// 展开结果
    /// </summary>
    IEnumerator ShowPanelSound()
    {
        // The panel is still hidden here, so the search includes inactive children.
        Text moveText = resultPanel.GetComponentInChildren<Text>(true);
        moveText.text = string.Empty;
        moveText.text = FxManager.Text("从以上按照不同行、不同列分别展开的计算结果看，选择有较多零元素的行或列来展开计算，可以减少很多计算量。所以，利用行列式的性质把行列式的某一行或列化为只含有一个非零元素的行或列，然后再将行列式按该行或列展开计算，可以减少较多计算量。此方法称为降阶法。即降阶法的优势就是可以减少较多计算量。", 35);
        FxManager.ShowText("ShowText", moveText, moveText.text, 33);

        if (resultPanel != null)
        {
            resultPanel.SetActive(true);
        }
        // The sound starts one second after the panel is shown.
        yield return new WaitForSeconds(1.0f);
        if (WxlManagerCtrl.SoundManager != null)
        {
            WxlManagerCtrl.SoundManager.Play("BG (1)", null);
        }
    }
}
