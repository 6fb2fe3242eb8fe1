/*
 * Controls the menu panel and its plus button. Start registers the panel with UIMangerGai_shiboqi
 * as the control panel. Each ButtonCtr click turns the plus icon by 45 degrees and alternates
 * between closing the menu and restoring the scene's base state.
 */
using UnityEngine;
using DG.Tweening;
/*
 * 说明：菜单按钮控制
 */
public class MenuCtrlGai_shiboqi : WxlBaseUIPanel
{
    //JiaButton
    public UnityEngine.UI.Image jia;
    /// <summary>
    /// Click counter kept in 0..7; its parity decides whether a click closes or reopens.
    /// </summary>
    private int index = 0;
    //扩大按钮
    public UnityEngine.UI.Image Scale;
    CanvasGroup canvasGroup;

    // Use this for initialization
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // Registration happens in Start, so the UI manager's Instance must already exist by then.
        UIMangerGai_shiboqi.Instance.AddPanel (this);
        UIMangerGai_shiboqi.Instance.SetCtrlPanel(this);
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 出现时播放的动画
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
    }
    /// <summary>
    /// 暂停时，禁用该面板优先接受射线
    /// </summary>
    public override void OnPause()
    {
        // Turning off blocksRaycasts lets clicks reach the panel stacked on top while this one is
        // paused.
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
    }
    /// <summary>
    /// 恢复时，启动射线接受
    /// </summary>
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
    }

    //打开下一个页面
    public void ChangePanel(WxlBaseUIPanel panelTypeString)
    {
        UIMangerGai_shiboqi.Instance.OpenPanel(panelTypeString,this);
    }

    //显示上一个窗体
    public void Back()
    {
        UIMangerGai_shiboqi.Instance.Back();
    }
    //减号Button控制
    public void ButtonCtr()
    {
        index++; 
        // Case: index 7 becomes 8, then 0, so the icon turns back to 0 degrees after eight clicks.
        index = index % 8;
        iTween.RotateTo(jia.gameObject, iTween.Hash("rotation",new Vector3(0,0,45*index),"time",0.25f));
        // Fun1 is called on this gameObject when the scale tween ends and sets the scale to zero.
        iTween.ScaleTo(Scale.gameObject, iTween.Hash("scale", new Vector3(1.2f,1.2f,1.2f), "time", 0.25f, "oncomplete", "Fun1", "oncompletetarget", gameObject));
        //当index奇数时
        if (index%2==1)
        {
            //设置动画让图片淡出
            iTween.ColorTo(Scale.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            //让按钮消失
            ManagerCtrlGai_shiboqi.UIManager.SetBackBtnShow(false);
            // Odd counts hide the back button and close the current panel.
            UIMangerGai_shiboqi.Instance.Close();
        }
        else
        {
            //设置动画让图片淡入
            iTween.ColorTo(Scale.gameObject, iTween.Hash("a", 255, "time", 0.25f));
			// Even counts restore the scene first, then show the main panel and the back button.
			ManagerCtrlGai_shiboqi.ManagerCtrl.BaseState ();
			UIMangerGai_shiboqi.Instance.ShowMainPanel ();
			ManagerCtrlGai_shiboqi.UIManager.SetBackBtnShow(true);
        }
    }

    /// <summary>
    /// Invoked by name from the iTween oncomplete callback, so renaming it breaks that link.
    /// </summary>
    void Fun1()
    {
        Scale.transform.localScale = Vector3.zero;
    }
}
