/*
 * Text-display panel. It registers with UIMangerGai_shiboqi in Start, plays its show-text
 * animations through a Setting_windows child on enter and exit, and forwards navigation to that
 * manager.
 */
using UnityEngine;

public class showtextpanel : WxlBaseUIPanel
{
    Animator ani;
    private CanvasGroup canvasGroup;

    // Use this for initialization
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        ani = transform.Find("Setting_windows").GetComponent<Animator>();
        UIMangerGai_shiboqi.Instance.AddPanel(this);
    }
    public override void OnEnter()
    {
        base.OnEnter();
        // Needs Start to have run first, because ani is assigned there.
        ani.Play("main_menu_showtxt_in");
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

        ani.Play("main_menu_showtxt_out");
    }

    public void ChangePanel(WxlBaseUIPanel panelTypeString)
    {
        UIMangerGai_shiboqi.Instance.OpenPanel(panelTypeString, this);
    }

    public void Back()
    {

        UIMangerGai_shiboqi.Instance.Back();
    }
}
