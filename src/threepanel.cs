/*
 * Panel that registers with UIMangerGai_shiboqi in Start and plays an Animator clip on
 * Third_windows when it enters or exits. It stops taking raycasts while paused, and forwards panel
 * changes and back requests to the UI manager.
 */
using UnityEngine;
using DG.Tweening;
public class threepanel : WxlBaseUIPanel
{
	Animator ani;
	CanvasGroup canvasGroup;
	// Use this for initialization
	void Start()
	{
		canvasGroup = GetComponent<CanvasGroup>();
		// Throws if there is no Third_windows child with an Animator, and OnEnter and OnExit need
		// ani.
		ani = transform.Find("Third_windows").GetComponent<Animator>();
		UIMangerGai_shiboqi.Instance.AddPanel (this);
	}
    //出现时播放的动画
    public override void OnEnter()
    {
        base.OnEnter();
		// State name must match the Animator controller exactly, or the clip does not play.
		ani.Play ("volume_in");
    }
    //暂停时，禁用该面板优先接受射线
    public override void OnPause()
    {
        // The null check covers a panel with no CanvasGroup; pause and resume then do nothing.
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
    }
    //恢复时，启动射线接受
    public override void OnResume()
    {
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = true;
        }
    }
    public override void OnExit()
    {
        base.OnExit();
		ani.Play ("volume_out");
    }
	//打开下一个页面
    public void ChangePanel(WxlBaseUIPanel panelTypeString)
    {
        UIMangerGai_shiboqi.Instance.OpenPanel(panelTypeString, this);
    }

    //显示上一个窗体
    public void Back()
    {
        UIMangerGai_shiboqi.Instance.Back();
    }
}
