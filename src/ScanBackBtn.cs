/*
 * On click, returns to ARScanInitScene through ResetSceneButton.ArMainClose and, when a cover
 * object is assigned, shows it for three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using EasyAR;
using DG.Tweening;
using RENVOZALibs;

public class ScanBackBtn : MonoBehaviour
{
    #region Method
    //被关闭
    public GameObject m_ZheZhao;
    Button m_EnterResetSceneBtn;

    void Start()
    {
        m_EnterResetSceneBtn = this.gameObject.GetComponent<Button>();
        if (m_EnterResetSceneBtn != null)
        {
            m_EnterResetSceneBtn.onClick.AddListener(delegate
            {
                Debug.Log("点击退出按钮成功");

                BackDo();
            });
        }
    }
    //退出
    void BackDo()
    {
        ResetSceneButton.ArMainClose();
        if (m_ZheZhao != null)
        {
            m_ZheZhao.gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(3, delegate {
                m_ZheZhao.gameObject.SetActive(false);
            }));
        }
    }
    #endregion
}
