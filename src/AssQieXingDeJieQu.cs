/*
 * Whenever any toggle in m_Dao changes, on or off, the shared TiShiManager flag is set so the
 * prompt box is treated as closed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WXLLibs;

public class AssQieXingDeJieQu : MonoBehaviour
{
    public GameObject[] m_Dao;
    // Use this for initialization
    void Start()
    {
        InitBtn();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitBtn()
    {
        for (int i = 0; i < m_Dao.Count(); i++)
        {
            // Each entry needs a Toggle component, and the new value is ignored.
            m_Dao[i].GetComponent<Toggle>().onValueChanged.AddListener((bool m) =>
            {
                Debuger.Log("关闭提示成功");
                TiShiManager.m_IsCloseTiShiKuang = true;
            });
        }
    }
}
