using UnityEngine;

/// <summary>
/// UI面板基类，由 UIMangerGai_shiboqi 打开、回退
/// </summary>
public class WxlBaseUIPanel : MonoBehaviour
{
    /// <summary>
    /// 上一个面板，回退时回到它
    /// </summary>
    private WxlBaseUIPanel lastPanel;

    //面板进入
    public virtual void OnEnter()
    {
    }

    //面板暂停
    public virtual void OnPause()
    {
    }

    //面板恢复
    public virtual void OnResume()
    {
    }

    //面板退出
    public virtual void OnExit()
    {
    }

    public void SetLastPanel(WxlBaseUIPanel panel)
    {
        lastPanel = panel;
    }

    public WxlBaseUIPanel GetLastPanel()
    {
        return lastPanel;
    }
}
