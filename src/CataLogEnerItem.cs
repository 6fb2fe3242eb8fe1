/*
 * Labels one catalog entry and opens it on click. The parent object's trimmed name becomes the
 * case name passed to EnterUnityHelper.DataDo. For entries outside the FreeAssBookList and FreeAss
 * containers, the label text comes from JosnHelper, using the great-grandparent's name as the key
 * into CataLogDebugData.m_IdVsData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using System;
using RENVOZALibs;

public class CataLogEnerItem : MonoBehaviour {

    /// <summary>
    /// 获得资源的名称
    /// </summary>
    GameObject m_DuiGou;
    GameObject m_AssName;
    string m_CaseName = string.Empty;
    string m_FilePath = string.Empty;
    Button m_TheButton;

    void Start() {
        InitData();
        // Init must run after InitData, because the case name is read from the parent that
        // InitData stores.
        Init();
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    void InitData() {
        m_AssName = this.gameObject.transform.parent.gameObject;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init() {
        if (m_AssName != null){
            m_CaseName = m_AssName.name.Trim().ToString();
        }
        SetTextName();
        m_TheButton = this.gameObject.GetComponent<Button>();
        m_TheButton.onClick.AddListener(delegate{         
            EnterUnityHelper.DataDo(m_CaseName);
        });
    }

    /// <summary>
    /// 进行比较，设置文字信息
    /// </summary>
    void SetTextName()
    {
        // Assumes this hierarchy: the button, a parent that holds a child named "Text", and a
        // great-grandparent named after the book id.
        if (this.gameObject.transform.parent.parent.parent.name != "FreeAssBookList" && this.gameObject.transform.parent.parent.parent.name != "FreeAss")
        {
            string m_DataName = JosnHelper.GetDataNameById(CataLogDebugData.m_IdVsData[this.gameObject.transform.parent.parent.parent.name], this.gameObject.transform.parent.name, "picName", "matchPicName");
            this.gameObject.transform.parent.Find("Text").gameObject.GetComponent<Text>().text = m_DataName;
        }
    }
}
