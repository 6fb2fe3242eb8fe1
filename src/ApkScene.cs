/*
 * Builds an accordion of collapsible panels from the children of Canvas/ShowWindow/Data, each
 * getting a DataItem that shows or hides its own "Data" section and positions the next sibling
 * panel below it. Start opens every item once to initialize it, links each item to the one after
 * it, then closes all except the item whose index equals the static runingState. Every open or
 * close calls back into ApkScene.Instance.ReshState, which repositions the whole chain and resizes
 * the container to fit the last panel.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using arPcApk;
using System;
using WxlLibs;
using UnityEngine.Events;

public class ApkScene : MonoBehaviour
{

    public Button m_BackBtn;//返回按钮
    GameObject data;
    List<DataItem> allDataItem;

    /// <summary>
    /// Index of the panel left open by Start; static, so it outlives this component across scene
    /// loads, and it is updated whenever an already initialized panel is reopened.
    /// </summary>
    public static int runingState;

    /// <summary>
    /// 获取单例
    /// </summary>
    /// <returns></returns>
    private static ApkScene m_Instance = null;

    public static ApkScene Instance
    {
        get
        {
            // Looks up the GameObject named "_ApkScene" on every get, so that object must exist in
            // the scene with an ApkScene attached whenever a panel toggles.
            m_Instance = GameObject.Find("_ApkScene").GetComponent<ApkScene>();
            return m_Instance;
        }
    }

    /// <summary>
    /// Per-panel component: baseRect is its own RectTransform and tagetRect is the next panel's,
    /// which it places below itself at maxDistance when open or mixDistance when closed.
    /// </summary>
    private class DataItem : MonoBehaviour
    {
        bool isInit;
        GameObject date;
        Image jianTouUI;
        Image shou;
        Image fang;
        RectTransform baseRect;
        RectTransform tagetRect;
        float maxDistance;
        /// <summary>
        /// Offset of the next panel relative to this one while this panel is collapsed.
        /// </summary>
        float mixDistance = -115;
        bool isOpen;
        Button btn;

        public void Open(){

        // The first call does the lookups and wires the toggle button; later calls record this
        // panel as runingState instead.
        if (!isInit) {
            isInit = true;
            // shou holds the Image at Jiantou/Fang and fang the one at Jiantou/Shou, so Open shows
            // the Shou sprite and Close the Fang sprite.
            shou = GameObject.Find("Canvas/BG/Jiantou/Fang").GetComponent<UnityEngine.UI.Image>();
            fang = GameObject.Find("Canvas/BG/Jiantou/Shou").GetComponent<UnityEngine.UI.Image>();;
            date = transform.Find("Data").gameObject;
            jianTouUI = transform.Find("Image/Up").GetComponent<UnityEngine.UI.Image>();
            baseRect = transform.GetComponent<RectTransform>();
            btn = transform.Find("Image/Up/Btn").GetComponent<Button>();
            btn.onClick.AddListener(() => {
                if (!isOpen) {
                    Open();
                } else {
                    Close();
                }
            });

            WxlDebug.Debu.Log(this.name, baseRect.anchoredPosition3D.y);
        } else {
            // The button's first child must be named with this panel's list index, since int.Parse
            // throws on other names and Start compares runingState with that index.
            ApkScene.runingState = int.Parse( btn.transform.GetChild(0).name);
        }
        date.SetActive(true);
        jianTouUI.sprite = fang.sprite;
        isOpen = true;
        // The whole chain is refreshed because each panel's position depends on the panel before
        // it.
        ApkScene.Instance.ReshState();
    }



    public void Close() {
        date.SetActive(false);
        jianTouUI.sprite = shou.sprite;
        isOpen = false;
        ApkScene.Instance.ReshState();
    }

    public void ReshState() {
        if (isOpen) {
            SetTargetRectPosition(maxDistance);
        } else {
            SetTargetRectPosition(mixDistance);
        }
    }


    void SetTargetRectPosition(float value) {
            if (tagetRect != null) {
                // x is fixed at -218; y is this panel's y plus the offset, e.g. this y -100 with
                // maxDistance -300 puts the next panel at -400, or at -215 when closed.
                tagetRect.anchoredPosition3D = new Vector3(-218, baseRect.anchoredPosition3D.y + value, 0);
            }
        }

        public void SetTagetRectTransform(RectTransform taget) {
            tagetRect = taget;
            // Measured while every panel is still open from Start's first loop, so it records the
            // open-state gap: this y -100 and next y -500 give -400.
            maxDistance = taget.anchoredPosition3D.y - baseRect.anchoredPosition3D.y;
            WxlDebug.Debu.Log(this.name, "距离", maxDistance);
        }

        public float GetRectY() {
            if (baseRect != null) {
                return baseRect.anchoredPosition3D.y;
            }
            // Returns 0 until Open has run once, because baseRect is only set on the first Open.
            return 0;
        }
    }

    void Start()
    {
        WxlHelper.AutoUp();

        DraUtil.ChackLog();
        ArPcApkCtrl.State = 1;
        m_BackBtn.onClick.AddListener(() => {
            WxlDebug.Debu.Log("点击了退出按钮");
            Application.Quit(); 
        });


        data = GameObject.Find("Canvas/ShowWindow/Data");

        allDataItem = new List<DataItem>();
        foreach (Transform item in data.transform) {
            allDataItem.Add(item.gameObject.AddComponent<DataItem>());
        }

        // Opening every item first initializes all of them and leaves them expanded, so the gaps
        // measured in the next loop reflect the open layout.
        for (int i = 0; i < allDataItem.Count; i++) {
            allDataItem[i].Open();
        }

        // The last item gets no target, so its state moves no other panel.
        for (int i = 0; i < allDataItem.Count - 1; i++) {
            allDataItem[i].SetTagetRectTransform(allDataItem[i + 1].GetComponent<RectTransform>());
        }

        for (int i = 0; i < allDataItem.Count; i++) {
             // If runingState matches no index, every panel ends closed.
             if(!i.Equals(runingState)) {
                allDataItem[i].Close();
            }else {
                WxlDebug.Debu.Log("当前打开的面板：", runingState);
            }
        }

    }

    //设置总的高度
    public  void SetShowWindowSize() {
        // Height is the last panel's distance from the top plus 400, at least 1096, width fixed at
        // 720: a last y of -900 gives 1300, -500 gives 900 which becomes 1096.
        float y = Math.Abs (allDataItem[allDataItem.Count - 1].GetRectY())+400;
        if (y < 1096) {
            y = 1096;
        }
        data.GetComponent<RectTransform>().sizeDelta = new Vector2(720, y);
    }

    //设置状态为每个item自己的状态
    public void ReshState() {
        // Going in list order lets each panel move its successor only after it has itself been
        // placed.
        for (int i = 0; i < allDataItem.Count; i++) {
            allDataItem[i].ReshState();
        }
        SetShowWindowSize();
    }
}
