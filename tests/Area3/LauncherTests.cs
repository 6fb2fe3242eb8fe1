/*
 * Builds the launcher UI trees in code, adds PcScene or PcSceneV1 to them, and checks which panels
 * are shown, where list items sit and when StandInEngine records a quit request. All objects and
 * wired fields exist before the first StandInEngine.Step, after which the tests only click, scroll
 * and assert.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LauncherTests : SceneTest
{
    static bool Shown(GameObject g) { return g.activeSelf; }

    [Fact]
    public void A3_05_PcSceneShowsPanelsPagesWithWrapAndGoesBack()
    {
        var canvas = Go("Canvas");
        var bg = At(canvas, "ALL/BG");
        At(canvas, "ALL/BgParent");
        var main = At(bg, "MainPanel");
        // Each child panel gets a button of the same name under MainPanel/AllBtn and a panel
        // object under BG; the clicks below find both by that shared name.
        foreach (var n in new[] { "ChildPanel_1", "ChildPanel_2", "ChildPanel_3" })
        {
            Button(n, At(main, "AllBtn").transform);
            Go(n, bg.transform);
        }
        Button("Tip", main.transform);
        Go("TipBG", bg.transform);
        var change = At(canvas, "ALL/ChangeBtn");
        Button("Left", change.transform);
        Button("Right", change.transform);
        Button("Button", At(canvas, "ALL/NewBack").transform);
        Add<PcScene>(Go("PcScene"));
        StandInEngine.Step();

        Assert.Equal(3, ArPcApkCtrl.State);
        Assert.True(Shown(main));
        Assert.False(Shown(change));
        StandInEngine.Click(main.transform.Find("AllBtn/ChildPanel_2").gameObject);
        Assert.True(Shown(bg.transform.Find("ChildPanel_2").gameObject));
        Assert.False(Shown(main));
        Assert.True(Shown(change));

        // Two Right presses from panel 2 pass panel 3 and wrap round to panel 1, and the Left
        // press wraps back from panel 1 to panel 3.
        StandInEngine.Click(change.transform.Find("Right").gameObject);
        StandInEngine.Click(change.transform.Find("Right").gameObject);
        Assert.True(Shown(bg.transform.Find("ChildPanel_1").gameObject));
        StandInEngine.Click(change.transform.Find("Left").gameObject);
        Assert.True(Shown(bg.transform.Find("ChildPanel_3").gameObject));
        Assert.False(Shown(bg.transform.Find("ChildPanel_1").gameObject));

        var back = canvas.transform.Find("ALL/NewBack/Button").gameObject;
        // One Back from a child panel is expected to show the main panel again without a quit.
        StandInEngine.Click(back);
        Assert.True(Shown(main));
        Assert.False(StandInEngine.QuitRequested);
        StandInEngine.Click(main.transform.Find("Tip").gameObject);
        Assert.True(Shown(bg.transform.Find("TipBG").gameObject));
        Assert.False(Shown(change));
        // The quit is checked only after both presses: Tip hid the change buttons, and the second
        // press comes after the first has had its effect.
        StandInEngine.Click(back);
        StandInEngine.Click(back);
        Assert.True(StandInEngine.QuitRequested);
    }

    [Fact]
    public void A3_06_PcSceneV1OpensOnePanelAndLaysOutTheList()
    {
        Add<EventSystem>(Go("EventSystem"));
        var canvas = Go("Canvas");
        At(canvas, "ALL/BG");
        At(canvas, "ALL/NewBack");
        var help = At(canvas, "ALL/BgParent/BG/Help");
        var window = At(canvas, "ALL/BgParent/BG/Window");
        var list = Go("List", canvas.transform).AddComponent<RectTransform>();
        list.anchoredPosition3D = new Vector3(0, -500, 0);
        var panels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            panels[i] = Go(i.ToString(), list);
            panels[i].AddComponent<RectTransform>();
            Button("Btn", panels[i].transform);
            // Each DataPanel is 300 high, the same value given to fuDu below; only the clicked
            // panel's DataPanel is expected to be shown.
            Go("DataPanel", panels[i].transform).AddComponent<RectTransform>().sizeDelta = new Vector2(800, 300);
        }
        var v1 = Add<PcSceneV1>(Go("PcSceneV1"));
        v1.allPanel = panels;
        v1.bg = list;
        v1.fuDu = 300;
        v1.help = Button("help", canvas.transform);
        v1.helpClose = Button("helpClose", canvas.transform);
        v1.Close = Button("Close", canvas.transform);
        StandInEngine.Step();

        Assert.False(Shown(help));
        Assert.True(Shown(window));
        StandInEngine.Click(panels[1].transform.Find("Btn").gameObject);
        for (int i = 0; i < 3; i++) Assert.Equal(i == 1, Shown(panels[i].transform.Find("DataPanel").gameObject));
        // Expected y values: panels 0 and 1 sit 125 apart, while the gap after the open panel 1
        // grows to 500.
        Assert.Equal(new[] { 475f, 350f, -150f }, System.Array.ConvertAll(panels, p => p.GetComponent<RectTransform>().anchoredPosition3D.y));

        StandInEngine.SetAxis("Mouse ScrollWheel", 1);
        StandInEngine.Step();
        // The list starts at y -500; one step with the wheel axis at 1 is expected to move it to
        // -771, and 0.1 seconds at -1 back to -309.
        Assert.Equal(-771, list.anchoredPosition3D.y);
        StandInEngine.SetAxis("Mouse ScrollWheel", -1);
        StandInEngine.Run(0.1f);
        Assert.Equal(-309, list.anchoredPosition3D.y);

        StandInEngine.Click(v1.help.gameObject);
        Assert.True(Shown(help));
        Assert.False(Shown(window));
        StandInEngine.Click(v1.Close.gameObject);
        Assert.True(StandInEngine.QuitRequested);
    }
}
