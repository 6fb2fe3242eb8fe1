/*
 * Bottom-menu panel. It registers with UIMangerGai_shiboqi in Start, plays its in and out
 * animations on enter and exit, and forwards navigation to that manager with itself as the source.
 */
using UnityEngine;

public class bottonpanel : WxlBaseUIPanel
{
    private Animator ani;
    private CanvasGroup canvasGroup;

    // Use this for initialization
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        ani = GetComponent<Animator>();
        UIMangerGai_shiboqi.Instance.AddPanel(this);
    }
    public override void OnEnter()
    {
        base.OnEnter();
        // Needs Start to have run first, because ani is assigned there.
        ani.Play("bottom_windows_in");
    }
    public override void OnPause()
    {
        if (null != canvasGroup)
        {
            // While paused, its controls stop receiving pointer raycasts until OnResume turns them
            // back on.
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
        ani.Play("bottom_windows_out");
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
