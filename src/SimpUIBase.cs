/*
 * Base behaviour for UI panels. On Start it registers itself with SimpUIManager under its
 * GameObject name, and it hands opening, going back and toggling the running panel to that
 * manager. lastPanel holds whatever panel was last passed to SetLastPanel. OnEnter and OnExit are
 * empty hooks for subclasses to override.
 */
using UnityEngine;

public class SimpUIBase : MonoBehaviour {

    protected SimpUIBase lastPanel;

    public virtual void SetLastPanel(SimpUIBase panel)
    {
        lastPanel = panel;
    }

    public virtual SimpUIBase GetLastPanel()
    {
        return lastPanel;
    }
    //在开始的时候变量在注册
    void Start()
    {
        // Registration waits for Start, so SimpUIManager does not know this panel until its first
        // frame as an active, enabled object.
        SimpUIManager.Instance.AddPanel(this.gameObject.name, this);

        if(this.name == "MainPanel")
        {
            this.gameObject.SetActive(true);
        }
    }

    //当前面板显示时执行
    public virtual void OnEnter()
    { }
    //当另一个面板显示时就会执行
    public virtual void OnExit()
    { }

    //改变要显示的面板
    public void ChangePanel(string panel)
    {
        // The calling panel is passed along with the target name, so the manager receives both the
        // new panel and the one it was opened from.
        SimpUIManager.Instance.OpenPanel(panel,this);
    }

    //返回主界面方法
    public void Back()
    {
        SimpUIManager.Instance.Back();
    }

    public void ShowRuningPanel()
    {
        // This toggles the running panel's active state. Unity's implicit bool test skips the
        // toggle when the manager returns null or a destroyed object.
        if (SimpUIManager.Instance.GetRuningPanel())
        {
            if (SimpUIManager.Instance.GetRuningPanel().activeSelf)
            {
                SimpUIManager.Instance.GetRuningPanel().SetActive(false);
            }
            else
            {
                SimpUIManager.Instance.GetRuningPanel().SetActive(true);
            }
        }
    }
}
