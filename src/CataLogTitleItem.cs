/*
 * On any value change of its toggle, activates only the child of
 * CataLogDebug/CataLogDebugData/Data whose name equals the toggle's own name. If the BookList
 * panel is showing, it sets the title to the book name for that id, plays BookListClose, and hides
 * the panel after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class CataLogTitleItem : MonoBehaviour {

    Toggle toggle;

    GameObject m_AllData;
    GameObject m_Title;
    void Start() {
        Init();
    }

    void Init() {
        m_AllData = GameObject.Find("CataLogDebug/CataLogDebugData/Data").gameObject;
        m_Title = GameObject.Find("CataLogDebug/BookList").gameObject;
        toggle = this.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    /// <summary>
    /// 标题的点击事件
    /// </summary>
    /// <param name="isShow"></param>
    void ShowMoldule(bool isShow) {
        // Runs on both on and off changes, because isShow is never checked.
        foreach (Transform item in m_AllData.transform){
            item.gameObject.SetActive(false);
            if (item.name == this.gameObject.name){
                item.gameObject.SetActive(true);
            }
        }
            if (m_Title != null)            
            {
                if (m_Title.gameObject.activeSelf){
                    GameObject.Find("CataLogDebug/CataLogDebugTitle/Data/Title").gameObject.GetComponent<Text>().text = JosnHelper.UseBookidGetBookname(this.gameObject.name);
                    m_Title.gameObject.GetComponent<Animator>().Play("BookListClose");
                    // The one-second delay lets the close animation play before the panel is
                    // deactivated.
                    StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, delegate {
                        m_Title.gameObject.SetActive(false);
                    }));
                }
            }           
    }
}
