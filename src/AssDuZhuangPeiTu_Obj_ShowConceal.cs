/*
 * Runs on each click of its Button: first hides both object groups, then starts a coroutine. The
 * coroutine plays the optional audio and waits the clip's length, then shows m_ObjShow, or in
 * toggle mode hides it on every second click. m_ObjShowNot is set inactive on every path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssDuZhuangPeiTu_Obj_ShowConceal : MonoBehaviour {

    public GameObject[] m_ObjShow;//物体显示
    public GameObject[] m_ObjShowNot;//物体不显示
    public bool m_ButtonClickAgain;//按键是否再次点击恢复初始状态:true：是 false：否
    /// <summary>
    /// Flips on each click in toggle mode: false means the next click shows, true means it hides.
    /// </summary>
    private bool m_ButtonClickAgainCtrol;//物体显示与否的控制
    public AudioSource audio;
    private Button btn;
	// Use this for initialization
	void Start () {
        btn = this.GetComponent<Button>();
        btn.onClick.AddListener(() => {
            /*不相干物体触发前先关闭掉*/
            
            M_ObjShow(false);
            M_ObjShowNot(false);
            /*是否需要物体隐藏时也响应事件*/
            if (m_ButtonClickAgain)           
            {
                if (m_ButtonClickAgainCtrol)
                {
                    StartCoroutine(ObjCtrolBack());
                    m_ButtonClickAgainCtrol = false;
                }
                else
                {
                    StartCoroutine(ObjCtrol());
                    m_ButtonClickAgainCtrol = true;
                }
            }
            else
            {

                StartCoroutine(ObjCtrol());
            }
       
        });
	}
    /*物体显示与否的监听*/
    IEnumerator ObjCtrol()
    {
        if (audio)
        {
            audio.Play();
            // With audio assigned, its clip must also be set, and the objects stay hidden until
            // the full clip length has passed. A new click during the wait starts another
            // coroutine without stopping this one.
            yield return new WaitForSeconds(audio.clip.length);
            M_ObjShow(true);
            M_ObjShowNot(false);
        }
        else
        {
            M_ObjShow(true);
            M_ObjShowNot(false);
        }
    }
    IEnumerator ObjCtrolBack()
    {
        if (audio)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
            M_ObjShow(false);
            M_ObjShowNot(false);
        }
        else {
            M_ObjShow(false);
            M_ObjShowNot(false);
        }
    }
    void M_ObjShow(bool bo)
    {
        for (int i = 0; i < m_ObjShow.Length; i++)
        {
            m_ObjShow[i].gameObject.SetActive(bo);
        }
    }
    void M_ObjShowNot(bool bo)
    {
        for (int i = 0; i < m_ObjShowNot.Length; i++)
        {
            m_ObjShowNot[i].gameObject.SetActive(bo);
        }
    }
}
