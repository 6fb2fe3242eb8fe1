/*
 * Checks the UI components that load a bundle prefab from a toggle, step back through menu levels,
 * and switch scenes. Each is driven with clicks on StandInEngine, and the tests read object
 * counts, active flags, the active scene and StandInEngine.Logs. Choice writes a one-entry bundle
 * file into StreamingAssets and registers the prefab as a resource. Back wires a BackBtnCtrl to a
 * canvas of level buttons. Static state such as the scene state, the forward scene, the bundle
 * flag and the UI manager singleton is set at the start of each test that reads it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Area2SceneButtonTests : Area2Test
{
    /// <summary>
    /// Counts every Transform named exactly name, used to count prefab clones and scene roots.
    /// </summary>
    static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

    ChoiceController Choice(string prefab, bool initLoad = false)
    {
        // The object is registered as resource Heart, so each load from the bundle appears as
        // Heart(Clone).
        var heart = new GameObject("Heart");
        StandInEngine.AddResource("Heart", heart);
        Add<MeshRenderer>(heart);
        // The bundle file lists only the Heart prefab path, so another prefab name such as Lung
        // loads nothing.
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "heart.assetbundle"), "Assets/Models/Heart.prefab\n");
        var toggle = Add<Toggle>(Go("Toggle", Go("Canvas").transform));
        var choice = Add<ChoiceController>(toggle.gameObject);
        choice.showObjs = new[] { Go("Label", null, false), Go("Arrow") };
        choice.m_Prefabpath = prefab;
        choice.m_InitLoad = initLoad;
        StandInEngine.Step();
        return choice;
    }

    [Fact]
    public void A2_15_ToggleShowsItsObjectsAndLoadsTheBundlePrefabWhileOn()
    {
        var choice = Choice("Heart");
        var toggle = choice.GetComponent<Toggle>();
        Assert.Equal(0, Count("Heart(Clone)"));

        // Turning the toggle on hides its objects at once and loads one clone on the next Step.
        // The objects show again within 0.1 s.
        StandInEngine.Click(toggle.gameObject);
        Assert.True(toggle.isOn);
        Assert.All(choice.showObjs, o => Assert.False(o.activeSelf));
        StandInEngine.Step();
        Assert.Equal(1, Count("Heart(Clone)"));
        StandInEngine.Run(0.1f);
        Assert.All(choice.showObjs, o => Assert.True(o.activeSelf));

        // Turning it off hides the objects and removes the clone. Turning it on again yields
        // exactly one clone and no Error log, and disabling the component removes it.
        StandInEngine.Click(toggle.gameObject);
        StandInEngine.Step();
        Assert.All(choice.showObjs, o => Assert.False(o.activeSelf));
        Assert.Equal(0, Count("Heart(Clone)"));
        StandInEngine.Click(toggle.gameObject);
        StandInEngine.Step();
        Assert.Equal(1, Count("Heart(Clone)"));
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Error"));
        choice.enabled = false;
        StandInEngine.Step();
        Assert.Equal(0, Count("Heart(Clone)"));
    }

    [Fact]
    public void A2_15_ToggleWithoutPrefabOrBundleOnlyShowsAndInitLoadLoadsAtStart()
    {
        // With Lung, which has no bundle entry, the objects still show but nothing loads. An empty
        // path likewise loads nothing over a full off-on cycle.
        var choice = Choice("Lung");
        StandInEngine.Click(choice.gameObject);
        StandInEngine.Run(0.12f);
        Assert.All(choice.showObjs, o => Assert.True(o.activeSelf));
        Assert.Equal(0, Count("Heart(Clone)"));
        choice.m_Prefabpath = string.Empty;
        StandInEngine.Click(choice.gameObject);
        StandInEngine.Click(choice.gameObject);
        Assert.Equal(0, Count("Heart(Clone)"));

        // After Reset, m_InitLoad makes the clone appear after a Step with no click.
        StandInEngine.Reset();
        Choice("Heart", initLoad: true);
        StandInEngine.Step();
        Assert.Equal(1, Count("Heart(Clone)"));
    }

    /// <summary>
    /// The back button is a Button under backBtn, with four level buttons btn_1 to btn_4 and one
    /// TextBack button. changeScene starts inactive, so the first assertion shows start-up
    /// activates it.
    /// </summary>
    BackBtnCtrl Back(out Button back)
    {
        var ui = Go("Canvas").transform;
        var ctrl = Add<BackBtnCtrl>(Go("BackBtnCtrl"));
        ctrl.backBtn = Go("BackBtn", ui);
        back = Button("Button", ctrl.backBtn.transform);
        ctrl.allBtn = Buttons(ui, "btn_1", "btn_2", "btn_3", "btn_4");
        ctrl.allTxtBtn = Buttons(ui, "TextBack");
        ctrl.mainBtn = Go("MainBtn", ui);
        ctrl.changeScene = Go("ChangeScene", ui, false);
        StandInEngine.Step();
        return ctrl;
    }

    [Fact]
    public void A2_17_BackButtonStepsUpTheMenuLevelsAndLeavesFromTheTop()
    {
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        var ctrl = Back(out var back);
        Assert.Same(ctrl, BackBtnCtrl.Intance);
        Assert.True(ctrl.changeScene.activeSelf);

        // btn_2 enters level TWO and hides changeScene, mainBtn and backBtn; TextBack returns to
        // Main and shows them again.
        StandInEngine.Click(ctrl.allBtn[1].gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.TWO, ctrl.m_PanelState);
        Assert.False(ctrl.changeScene.activeSelf);
        Assert.False(ctrl.mainBtn.activeSelf);
        Assert.False(ctrl.backBtn.activeSelf);
        StandInEngine.Click(ctrl.allTxtBtn[0].gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.Main, ctrl.m_PanelState);
        Assert.True(ctrl.changeScene.activeSelf);
        Assert.True(ctrl.mainBtn.activeSelf);

        // btn_3 enters DongShou and shows backBtn; TextBack does nothing at that level.
        StandInEngine.Click(ctrl.allBtn[2].gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.DongShou, ctrl.m_PanelState);
        Assert.True(ctrl.backBtn.activeSelf);
        StandInEngine.Click(ctrl.allTxtBtn[0].gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.DongShou, ctrl.m_PanelState);
        // SetBackAction moves to THREE; the back button then runs the action once and returns to
        // DongShou. At Main it requests quit instead.
        int backs = 0;
        BackBtnCtrl.Intance.SetBackAction(() => backs++);
        Assert.Equal(BackBtnCtrl.PanelState.THREE, ctrl.m_PanelState);
        StandInEngine.Click(back.gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.DongShou, ctrl.m_PanelState);
        Assert.Equal(1, backs);

        ctrl.SetPanelState(BackBtnCtrl.PanelState.Main);
        Assert.False(StandInEngine.QuitRequested);
        StandInEngine.Click(back.gameObject);
        Assert.True(StandInEngine.QuitRequested);
    }

    [Fact]
    public void A2_17_BackFromTheSecondAndHandsOnLevelsRestoresTheMainPanel()
    {
        // The UI manager keeps its singleton in a private static field, cleared by reflection so
        // an instance from another test is not reused.
        typeof(UIMangerGai_shiboqi).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        At(Go("UIManager"), "UI/CanvasMenuCtr/Back");
        Wired<ManagerCtrlGai_shiboqi>(Go("ManagerCtrl"), m => m.useUIManager = true);
        Add<Camera>(At(Go("CameraManager"), "CameraFinger/Main Camera"));
        var tips = Add<WxlTipManager>(Go("TipManager"));
        tips.Tip = Go("Tip");
        Add<Animator>(tips.Tip);
        Text("Text", tips.Tip.transform);
        Wired<WxlManagerCtrl>(Go("GameLoop"), m => m.useTipManager = m.useCameraManager = true);
        // The main panel's animator is on its child mian_windows, whose state shows whether the
        // panel is going out or coming in.
        var main = Wired<mainpanel>(Go("MainPanel"), p => Add<Animator>(Go("mian_windows", p.transform)));
        var two = Add<WxlBaseUIPanel>(Go("TwoPanel"));
        var hands = Add<WxlBaseUIPanel>(Go("DongShouPanel"));
        var ctrl = Back(out var back);
        StandInEngine.Step();
        var mainAni = main.transform.Find("mian_windows").GetComponent<Animator>();

        // Opening TwoPanel over the main panel plays main_windows_out. Back returns to Main, hides
        // the tip and plays main_windows_in, and TwoPanel is deactivated within 2.1 s.
        StandInEngine.Click(ctrl.allBtn[0].gameObject);
        UIMangerGai_shiboqi.Instance.OpenPanel(two, main);
        Assert.True(mainAni.GetCurrentAnimatorStateInfo(0).IsName("main_windows_out"));
        tips.ShowTip("tip");
        Assert.True(tips.Tip.activeSelf);
        StandInEngine.Click(back.gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.Main, ctrl.m_PanelState);
        Assert.True(ctrl.changeScene.activeSelf);
        Assert.False(tips.Tip.activeSelf);
        Assert.True(mainAni.GetCurrentAnimatorStateInfo(0).IsName("main_windows_in"));
        StandInEngine.Run(2.1f);
        Assert.False(two.gameObject.activeSelf);

        // On the hands-on level the main panel is deactivated after 2.1 s. Back reactivates it
        // with main_windows_in, shows changeScene and backBtn, and later deactivates
        // DongShouPanel.
        StandInEngine.Click(ctrl.allBtn[2].gameObject);
        UIMangerGai_shiboqi.Instance.OpenPanel(hands, main);
        Assert.True(mainAni.GetCurrentAnimatorStateInfo(0).IsName("main_windows_out"));
        StandInEngine.Run(2.1f);
        Assert.False(main.gameObject.activeSelf);
        StandInEngine.Click(back.gameObject);
        Assert.Equal(BackBtnCtrl.PanelState.Main, ctrl.m_PanelState);
        Assert.True(main.gameObject.activeSelf);
        Assert.True(mainAni.GetCurrentAnimatorStateInfo(0).IsName("main_windows_in"));
        Assert.True(ctrl.changeScene.activeSelf);
        Assert.True(ctrl.backBtn.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.False(hands.gameObject.activeSelf);
    }

    [Fact]
    public void A2_18_SceneButtonsLoadTheirScenes()
    {
        // Each registered scene creates a root named after it, so a count of one shows the scene
        // loaded once.
        foreach (var n in new[] { "GQ_PHX_Scene", "Lesson", "BYWLMainScene" }) StandInEngine.RegisterScene(n, () => Go(n + "Root"));
        var ui = Go("Canvas").transform;
        // This controller loads the scene named after its own GameObject, as the NoSuchScene case
        // at the end shows.
        var direct = Add<ChangeSceneAndSetTexturButtonController>(Button("GQ_PHX_Scene", ui).gameObject);
        var store = Add<ChangeScenes>(Button("Store", ui).gameObject);
        store.m_SceneName = "Lesson";
        // The return button's destination is the static GQ_PHX_ForwardScene. The bundle flag
        // starts false so the store click can be seen to set it.
        Globel.GQ_PHX_ForwardScene = "BYWLMainScene";
        ARScanMainScene.SetIsDownAssetbundle(false);
        StandInEngine.Step();

        // ChangeScenes stores Lesson in GlobalData.m_SceneName and sets the bundle flag but loads
        // no scene, so the active scene name stays empty.
        StandInEngine.Click(store.gameObject);
        Assert.Equal("Lesson", GlobalData.m_SceneName);
        Assert.True(ARScanMainScene.GetIsDownAssetbundle());
        StandInEngine.Step();
        Assert.Equal("", SceneManager.GetActiveScene().name);

        // The direct button switches scene within the click itself, with no Step needed.
        StandInEngine.Click(direct.gameObject);
        Assert.Equal("GQ_PHX_Scene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Count("GQ_PHX_SceneRoot"));

        // The Asy and Async variants each need one Step after the click before their scene is
        // active.
        var asy = Add<ChangeScenesInAsy>(Button("Asy", Go("Canvas").transform).gameObject);
        asy.m_SceneName = "Lesson";
        StandInEngine.Step();
        StandInEngine.Click(asy.gameObject);
        StandInEngine.Step();
        Assert.Equal("Lesson", SceneManager.GetActiveScene().name);

        var async = Add<ChangeScenesInAsync>(Button("Async", Go("Canvas").transform).gameObject);
        async.m_SceneName = "GQ_PHX_Scene";
        StandInEngine.Step();
        StandInEngine.Click(async.gameObject);
        StandInEngine.Step();
        Assert.Equal("GQ_PHX_Scene", SceneManager.GetActiveScene().name);

        // The return button does nothing on its own over one second; a click loads BYWLMainScene.
        var ret = Add<ContentsReturnButtonController>(Button("Return", Go("Canvas").transform).gameObject);
        StandInEngine.Run(1);
        Assert.Equal("GQ_PHX_Scene", SceneManager.GetActiveScene().name);
        StandInEngine.Click(ret.gameObject);
        StandInEngine.Step();
        Assert.Equal("BYWLMainScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Count("BYWLMainSceneRoot"));

        // An unregistered scene name leaves the active scene unchanged and logs an Error naming
        // it.
        var wrong = Add<ChangeSceneAndSetTexturButtonController>(Button("NoSuchScene", Go("Canvas").transform).gameObject);
        StandInEngine.Step();
        StandInEngine.Click(wrong.gameObject);
        Assert.Equal("BYWLMainScene", SceneManager.GetActiveScene().name);
        Assert.Contains(StandInEngine.Logs, l => l.StartsWith("Error: Scene 'NoSuchScene'"));
    }
}
