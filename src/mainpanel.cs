/*
 * Main window panel. In Start it registers with UIMangerGai_shiboqi as a panel, as the running
 * panel and as the main panel, then activates itself. Entering shows the back button and plays the
 * in animation. Pausing blocks pointer raycasts, and navigation, back and forced close go to that
 * manager.
 */
using UnityEngine;

public class mainpanel : WxlBaseUIPanel
{
    Animator ani;
    private CanvasGroup canvasGroup;

    // Use this for initialization
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        ani = transform.Find("mian_windows").GetComponent<Animator>();
        UIMangerGai_shiboqi.Instance.AddPanel(this);
        UIMangerGai_shiboqi.Instance.SetRuningPanel(this);
        UIMangerGai_shiboqi.Instance.SetMainPanel(this); gameObject.SetActive(true);
    }
    public override void OnEnter()
    {
        base.OnEnter();
        // The back button is shown each time this panel is entered.
        ManagerCtrlGai_shiboqi.UIManager.SetBackBtnShow(true);
        ani.Play("main_windows_in");
    }
    public override void OnPause()
    {
        if (null != canvasGroup)
        {
            // While paused, its controls stop receiving pointer raycasts until OnResume.
            canvasGroup.blocksRaycasts = false;
        }
    }
    public override void OnResume()
    {
        if (null != canvasGroup)
        {
            canvasGroup.blocksRaycasts = true;
        }
    }
    public override void OnExit()
    {
        base.OnExit();
        ani.Play("main_windows_out");
    }

    public void ChangePanel(WxlBaseUIPanel panelTypeString)
    {
        UIMangerGai_shiboqi.Instance.OpenPanel(panelTypeString, this);
    }

    public void Back()
    {

        UIMangerGai_shiboqi.Instance.Back();
    }
    public void Close()
    {
        // Forces the manager to close, through QiangZhiClose rather than Back.
        UIMangerGai_shiboqi.Instance.QiangZhiClose();
    }
}
