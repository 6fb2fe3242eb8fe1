/*
 * WxlShuXueRepair switches between two back buttons around a 2D view. "Back" is shown at start;
 * toggling Show2D hides both buttons and brings back "Back (1)" two seconds later. Clicking "Back
 * (1)" shows "Back" again, replays the play-button animation and turns off the 2DBG panel one
 * frame later. Every child object is looked up by a fixed path in Start, so a renamed child throws
 * there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WxlShuxueCommon : MonoBehaviour {
}

/// <summary>
/// 数学维修平台公用代码
/// </summary>
public class WxlShuXueRepair : MonoBehaviour
{
    private GameObject backBen;
    private GameObject tempBackBtn;
    private AnimatorPlayBtn ani;
    private GameObject bg2D;
    private Toggle enterBtn;
    void Start()
    {
        BackBtnInit();
        SetBackBtnShow();
    }

    void BackBtnInit()
    {
        backBen = transform.Find("Back").gameObject;
        tempBackBtn = transform.Find("Back (1)").gameObject;
        ani = transform.Find("2DBG/BG/PlayBtn/Play").GetComponent<AnimatorPlayBtn>();
        bg2D = transform.Find("2DBG").gameObject;
        enterBtn = transform.Find("CeBianLanBG/DataShowParent/Show2D").GetComponent<Toggle>();

        //开启2D
        enterBtn.onValueChanged.AddListener((m) => { StartCoroutine(WaitBackBtn()); });

        //主题界面
        tempBackBtn.GetComponentInChildren<Button>().onClick.AddListener(()=> {
            SetBackBtnShow();
            MainState();
        });
    }

    void SetBackBtnShow(bool isShow = true)
    {
        backBen.SetActive(isShow);
        tempBackBtn.SetActive(!isShow);
    }

    void MainState()
    {
        ani.RePlay();

        StartCoroutine(WaitDo());
    }
    IEnumerator WaitDo()
    {
        yield return null;
        bg2D.SetActive(false);
    }

    /// <summary>
    /// This runs on every value change of Show2D, whether the toggle is turned on or off.
    /// </summary>
    IEnumerator WaitBackBtn()
    {
        backBen.SetActive(false);
        tempBackBtn.SetActive(false);
        yield return new WaitForSeconds(2f);
        tempBackBtn.SetActive(true);
    }
}
