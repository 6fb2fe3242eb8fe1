/*
 * Runs the four-mode lesson base with its camera rig and lesson script through a full session.
 * Start-up turns the screen landscape and sets the camera and rig, and each mode button shows its
 * own group and hides the menu UI. Back returns to the empty state or, from that state, requests
 * quit. The test also checks that the rig turns only in the empty state with nothing held, that
 * the light button swaps sprite and background, and that FangBao blocks repeat calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area4bWl001Tests : Area4bScene
{
    [Fact]
    public void A4_15_Wl001FourModesShowTheirGroupsLightAndBack()
    {
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        LookObjHelper.SetCanDo(true);
        // Portrait is set first, so the LandscapeLeft checked after start-up shows the scene
        // changed it.
        Screen.orientation = ScreenOrientation.Portrait;
        var root = Go("_SceneName");

        var finger = Go("CameraFinger", root.transform);
        var look = Add<LookObjHelper>(finger);
        var cam = Add<Camera>(At(finger, "CameraCtr(UPDown)/Main Camera"));
        look.m_LeftRight = finger;
        look.m_UpDown = cam.transform.parent.gameObject;
        look.m_Camera = cam.gameObject;
        look.m_FuDu = 2;

        // the camera rig starts first, then the lesson script (it sets the rig's home view; its back
        // handler reads the mode, so it starts before the 4-mode base)
        var engines = Gos(root.transform, "FaDongJi", "FaDongJiBoom");
        var ani = Add<ar_fadongji_animator>(Go("YanShiAni", root.transform));
        ani.m_Body = Gos(ani.transform, "Body", "BodyRun");
        ani.m_FaDongJiAni = System.Array.ConvertAll(Gos(ani.transform, "G1", "G2", "G3", "G4"), g => g.AddComponent<Animator>());
        var lesson = Add<ar_xunhuanguocheng_v1_s1_c1_2017_8_31>(Go("XunHuan", root.transform));

        var canvas = Go("Canvas", root.transform);
        var ui3D = Go("3DUI", canvas.transform);
        var wl = Add<WL001Base>(Go("WL001", root.transform));
        wl.m_CameraFinger = finger;
        wl.m_MainCamera = cam;
        wl.m_4Btn = new[] { Button("YanShi", ui3D.transform), Button("GaiNian", ui3D.transform), Button("FenXi", ui3D.transform), Button("YingYong", ui3D.transform) };
        wl.m_3DUIParent = ui3D;
        wl.m_Window = Gos(canvas.transform, "W1", "W2", "W3");
        var groups = Gos(root.transform, "GYanShi", "GGaiNian", "GFenXi", "GYingYong");
        wl.m_YanShi = new[] { groups[0] };
        wl.m_GaiNian = new[] { groups[1] };
        wl.m_FenXi = new[] { groups[2] };
        wl.m_YingYong = new[] { groups[3] };
        wl.m_NullShow = Gos(canvas.transform, "Reset");
        wl.m_BackMain = Go("BackMain", canvas.transform);
        var backParent = Go("BackParent", canvas.transform, false);
        wl.m_Back = Button("Back", backParent.transform);
        wl.m_CloseLightBtn = Button("Light", canvas.transform);
        wl.m_CloseLightBtn.gameObject.AddComponent<Image>();
        wl.m_Open = new Sprite();
        wl.m_Close = new Sprite();
        wl.m_Bg = new[] { Go("BgLight", root.transform), Go("BgDark", root.transform, false) };
        wl.m_ObjCtrlNoAuto = Gos(root.transform, "TiaoJie");
        lesson.m_FaDongJi = engines;
        lesson.m_YanShiAni = ani;
        lesson.m_New4Btn = wl.m_4Btn;
        lesson.m_NewBack = wl.m_Back;
        StandInEngine.Step();
        StandInEngine.Step();

        Assert.Equal(WL001Base.State.TheEmpty, WL001Base.GetState());
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(50, cam.fieldOfView);
        Assert.Equal(224, LookObjHelper.m_LeftRightTemp);

        // The first mode hides the menu, windows and reset object, shows the back button's parent,
        // and swaps the two engine objects. It also puts the third engine animator in QiGang at a
        // quarter of its length.
        StandInEngine.Click(wl.m_4Btn[0].gameObject);
        Assert.Equal(WL001Base.State.YanShi, WL001Base.GetState());
        Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(groups, Shown));
        Assert.True(System.Array.TrueForAll(wl.m_Window, w => !Shown(w)));
        Assert.False(Shown(ui3D));
        Assert.False(Shown(wl.m_NullShow[0]));
        Assert.False(Shown(wl.m_BackMain));
        Assert.True(Shown(backParent));
        Assert.False(Shown(engines[0]));
        Assert.True(Shown(engines[1]));
        Assert.True(Shown(ani.m_Body[1]));
        Assert.True(ani.m_FaDongJiAni[2].GetCurrentAnimatorStateInfo(0).IsName("QiGang"));
        Assert.Equal(0.25f, ani.m_FaDongJiAni[2].GetCurrentAnimatorStateInfo(0).normalizedTime);

        // Back from a mode restores the menu, hides every group and swaps the engines back.
        StandInEngine.Click(wl.m_Back.gameObject);
        Assert.Equal(WL001Base.State.TheEmpty, WL001Base.GetState());
        Assert.True(Shown(engines[0]));
        Assert.False(Shown(engines[1]));
        Assert.True(System.Array.TrueForAll(groups, g => !Shown(g)));
        Assert.True(Shown(ui3D));
        Assert.True(Shown(wl.m_NullShow[0]));

        StandInEngine.Click(wl.m_4Btn[3].gameObject);
        Assert.Equal(WL001Base.State.YingYong, WL001Base.GetState());
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(wl.m_Window, Shown));
        Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(groups, Shown));
        // In the YingYong mode a held D does not turn the rig.
        StandInEngine.SetKey(KeyCode.D, true);
        StandInEngine.Step();
        Assert.Equal(224, LookObjHelper.m_LeftRightTemp);
        // Back to the empty state lets the held D turn the rig again, by 2 per Step, and hides the
        // mode's window.
        StandInEngine.Click(wl.m_Back.gameObject);
        StandInEngine.Step();
        Assert.Equal(226, LookObjHelper.m_LeftRightTemp);
        Assert.False(Shown(wl.m_Window[2]));

        // While the pointer is held on the TiaoJie object the rig stays still, and it resumes
        // turning on release.
        StandInEngine.PointerDown(wl.m_ObjCtrlNoAuto[0]);
        StandInEngine.Step();
        Assert.Equal(226, LookObjHelper.m_LeftRightTemp);
        StandInEngine.PointerUp(wl.m_ObjCtrlNoAuto[0]);
        StandInEngine.Step();
        Assert.Equal(228, LookObjHelper.m_LeftRightTemp);
        StandInEngine.SetKey(KeyCode.D, false);

        // The light button alternates its sprite and which of the two backgrounds is shown.
        StandInEngine.Click(wl.m_CloseLightBtn.gameObject);
        Assert.Same(wl.m_Close, wl.m_CloseLightBtn.GetComponent<Image>().sprite);
        Assert.False(Shown(wl.m_Bg[0]));
        Assert.True(Shown(wl.m_Bg[1]));
        StandInEngine.Click(wl.m_CloseLightBtn.gameObject);
        Assert.Same(wl.m_Open, wl.m_CloseLightBtn.GetComponent<Image>().sprite);
        Assert.True(Shown(wl.m_Bg[0]));

        Assert.False(StandInEngine.QuitRequested);
        // Back in the empty state requests quit instead of changing mode.
        StandInEngine.Click(wl.m_Back.gameObject);
        Assert.True(StandInEngine.QuitRequested);

        int taps = 0;
        // The calls are at 0, 0, 0.9 and 1.1 s and only the first and last run: ignored calls do
        // not restart the 1 s lock, or the call at 1.1 s would still be blocked.
        wl.FangBao(() => taps++, 1);
        wl.FangBao(() => taps++, 1);
        StandInEngine.Run(0.9f);
        wl.FangBao(() => taps++, 1);
        Assert.Equal(1, taps);
        StandInEngine.Run(0.2f);
        wl.FangBao(() => taps++, 1);
        Assert.Equal(2, taps);
        NoErrors();
    }
}
