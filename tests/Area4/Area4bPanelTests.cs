/*
 * Tests two UI flows. In the repair platform, choosing the 2D view swaps the back buttons, and its
 * temporary back button restores them and rewinds the 2D animation to a paused start. In the panel
 * system, ChangePanel and Back move through a history of panels named by their GameObjects, and
 * ShowRuningPanel toggles the current one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area4bPanelTests : Area4bScene
{
    [Fact]
    public void A4_24_RepairPlatformBackButtonsSwapAndReplayThe2DAnimation()
    {
        var root = Go("ShuXue");
        var back = Button("Back", root.transform).gameObject;
        var tempBack = Go("Back (1)", root.transform);
        var tempBackBtn = Button("Button", tempBack.transform);
        var bg2D = At(root, "2DBG");
        var play = Go("Play", At(bg2D, "BG/PlayBtn").transform, false);
        play.AddComponent<Button>();
        play.AddComponent<Image>();
        var btn = Add<AnimatorPlayBtn>(play);
        btn.ani = Add<Animator>(Go("Model2D", bg2D.transform));
        btn.AniName = "Show2D";
        btn.pauseImg = new Sprite();
        btn.progressImg = Add<Image>(Go("Progress", play.transform));
        play.SetActive(true);
        var show2D = Add<Toggle>(At(root, "CeBianLanBG/DataShowParent/Show2D"));
        Add<WxlShuXueRepair>(root);
        StandInEngine.Step();
        Assert.True(Shown(back));
        Assert.False(Shown(tempBack));

        StandInEngine.Click(show2D.gameObject);
        Assert.False(Shown(back));
        Assert.False(Shown(tempBack));
        // The temporary back button is hidden right after the click and appears only after two
        // seconds of running.
        StandInEngine.Run(2);
        Assert.True(Shown(tempBack));

        // The animation is set halfway first, so the rewind to normalized time 0 with speed 0 is
        // visible after the back click.
        btn.ani.Play("Show2D", 0, 0.5f);
        StandInEngine.Click(tempBackBtn.gameObject);
        Assert.True(Shown(back));
        Assert.False(Shown(tempBack));
        Assert.Equal(0, btn.ani.speed);
        Assert.True(btn.ani.GetCurrentAnimatorStateInfo(0).IsName("Show2D"));
        Assert.Equal(0, btn.ani.GetCurrentAnimatorStateInfo(0).normalizedTime);
        Assert.Same(btn.pauseImg, play.GetComponent<Image>().sprite);
        Assert.True(AnimatorPlayBtn.isMusicPause);
        Assert.True(Shown(bg2D));
        // 2DBG is still shown right after the click and hidden only after the next Step, so its
        // hiding is deferred by one frame.
        StandInEngine.Step();
        Assert.False(Shown(bg2D));
        NoErrors();
    }

    [Fact]
    public void A4_25_PanelsOpenGoBackAndToggleTheRunningOne()
    {
        // SimpUIManager is reset before the three panels are added.
        SimpUIManager.Clean();
        var canvas = Go("Canvas");
        var main = Add<SimpUIBase>(Go("MainPanel", canvas.transform));
        var a = Add<SimpUIBase>(Go("PanelA", canvas.transform));
        var b = Add<SimpUIBase>(Go("PanelB", canvas.transform));
        StandInEngine.Step();
        Assert.True(Shown(main.gameObject));
        Assert.False(Shown(a.gameObject) || Shown(b.gameObject));

        main.ChangePanel("PanelA");
        Assert.True(Shown(a.gameObject));
        Assert.False(Shown(main.gameObject));
        a.ChangePanel("PanelB");
        Assert.True(Shown(b.gameObject));
        Assert.False(Shown(a.gameObject));
        b.Back();
        Assert.True(Shown(a.gameObject));
        Assert.False(Shown(b.gameObject));
        a.Back();
        Assert.True(Shown(main.gameObject));
        Assert.False(Shown(a.gameObject));

        // Back with no history left and a change to an unknown panel both leave the main panel
        // shown; the unknown name is expected in the log text.
        main.Back();
        main.ChangePanel("Missing");
        Assert.True(Shown(main.gameObject));
        Assert.Contains("面板Missing不存在", StandInEngine.Logs);
        main.ShowRuningPanel();
        Assert.False(Shown(main.gameObject));
        main.ShowRuningPanel();
        Assert.True(Shown(main.gameObject));
        NoErrors();
    }
}
