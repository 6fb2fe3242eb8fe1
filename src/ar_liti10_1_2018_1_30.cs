/*
 * Lets two toggles choose between two displays. Turning one on shows the matching entry of
 * m_ShowObj, activates the matching sound object and makes the toggle's parent image opaque.
 * Turning it off hides the sound and fades the image to 0.3 alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;
using UnityEngine.Events;

/// <summary>
/// 电工电子例题10-1
/// </summary>
public class ar_liti10_1_2018_1_30 : MonoBehaviour
{
    public GameObject[] m_ShowObj;
    public Toggle m_USU0_1;
    public Toggle m_USU0_2;
    public GameObject[] m_Sound;

    private bool m_CtrlBox = false;
    #region 展示更换

    /// <summary>
    /// Hides every entry and then shows only _Index, so one display is visible after the call;
    /// _Index must be within m_ShowObj.
    /// </summary>
    private void ShowObj(int _Index)
    {
        for (int i = 0; i < m_ShowObj.Length; i++)
        {
            m_ShowObj[i].gameObject.SetActive(false);
        }
        m_ShowObj[_Index].gameObject.SetActive(true);
    }



    private void InitBtn()
    {

        // Index 0 of m_ShowObj and m_Sound belongs to this toggle and index 1 to the second.
        // Turning a toggle off leaves the display as it is, so the last one shown stays visible.
        m_USU0_1.onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                ShowObj(0);
                print(1);
                m_Sound[0].gameObject.SetActive(true);
                m_USU0_1.gameObject.transform.parent.GetComponent<Image>().color = new Color(1,1,1,1);
            }
            else
            {
                m_Sound[0].gameObject.SetActive(false);
                m_USU0_1.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);

            }

        });

        m_USU0_2.onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                ShowObj(1);
                print(2);
                m_Sound[1].gameObject.SetActive(true);
                m_USU0_2.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 1);

            }
            else
            {
                m_Sound[1].gameObject.SetActive(false);
                m_USU0_2.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
            }
        });






    }
    #endregion





    // Use this for initialization
    void Start()
    {


        print("电工电子例题10-1");
        AutoRotationHelper.Left();

        InitBtn();



    }
}
