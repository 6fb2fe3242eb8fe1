/*
 * Tests for the electron diffraction scene. Build resets static input flags and the shared scene
 * state, then builds an orbit rig laid out like the one LookRig makes, nine spot images each with
 * a fade component, and the model and screen, whose GbParent is set before Awake. It also adds the
 * two slider components and the controller with its buttons, windows and particle systems. The
 * first test runs the demo tab through spot spawning, slider readings, a particle hit, the light
 * button and two Back presses. The second opens the other three tabs and checks that each shows
 * its own window while the camera stays still.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area2ElectronDiffractionTests : Area2Test
{
    Ass_DianZiYanShe_CtrBase ctr;
    Ass_DianZiYanShe_SliderCtr meter;
    Ass_DianZiYanShe_SliderCtrTwo zoom;
    Image[] spots;
    GameObject rig;

    void Build()
    {
        BaseFingerHelper_DianZiYanShe.canTouchBottom = false;
        LookObjHelper_DianZiYanShe.SetCanDo(true);
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        // The orientation starts at Portrait, so finding LandscapeLeft in the first test shows
        // that the scene changed it.
        Screen.orientation = ScreenOrientation.Portrait;
        rig = Go("CameraFinger");
        var upDown = Go("CameraCtr(UPDown)", rig.transform);
        var cam = Add<Camera>(Go("Main Camera", upDown.transform));
        var look = Add<LookObjHelper_DianZiYanShe>(rig);
        look.m_LeftRight = rig; look.m_UpDown = upDown; look.m_Camera = cam.gameObject;
        look.m_FuDu = 2; look.m_MaxUp = 60; look.m_MaxYuan = 80; look.m_Mixjin = 20;

        var ui = Go("Canvas").transform;
        var gb = Go("GuangBan", ui);
        // Nine spots sit under GuangBan; the tests read spots[1] and, after Back, all of them.
        spots = new Image[9];
        for (int i = 0; i < 9; i++)
        {
            spots[i] = Add<Image>(Go("gb" + i, gb.transform));
            Add<Ass_DianZiYanShe_ParticleDesappear>(spots[i].gameObject);
        }
        // Wired keeps each object inactive while GbParent is set, so the components' Awake already
        // sees it.
        var model = Wired<Ass_DianZiYanShe_NewCtrModel>(Go("Model"), m => m.GbParent = gb);
        var screen = Wired<Ass_DianZiYanShe_ParticleCollider>(Go("Screen"), c => c.GbParent = gb);

        var par = Go("ParParent");
        meter = Add<Ass_DianZiYanShe_SliderCtr>(Go("Meter", ui));
        meter.mySlider = Add<Slider>(Go("Slider", ui));
        meter.myParOne = Add<ParticleSystem>(Go("ParOne", par.transform));
        meter.myParTwo = Add<ParticleSystem>(Go("ParTwo", par.transform));
        meter.Curve = Add<Image>(Go("Curve", ui));
        meter.zhizhen = Go("ZhiZhen", ui).transform;
        zoom = Add<Ass_DianZiYanShe_SliderCtrTwo>(Go("Zoom", ui));
        zoom.mySlider = Add<Slider>(Go("Slider2", ui));
        zoom.myCam = Add<Camera>(Go("SmallCam"));
        zoom.myTrans = Go("Target").transform;

        var go = Go("CtrBase");
        ctr = Add<Ass_DianZiYanShe_CtrBase>(go);
        ctr.m_CameraFinger = rig;
        ctr.m_MainCamera = cam;
        ctr.m_CloseLightBtn = Button("Light", ui);
        Add<Image>(ctr.m_CloseLightBtn.gameObject);
        ctr.m_Open = Sprite("open");
        ctr.m_Close = Sprite("close");
        ctr.m_Bg = Gos(ui, "BgLight", "BgDark");
        ctr.m_3DUIParent = Go("3DUI");
        ctr.m_4Btn = Buttons(ctr.m_3DUIParent.transform, "YanShi", "GaiNian", "FenXi", "YingYong");
        ctr.m_Window = Gos(ui, "GaiNianWin", "FenXiWin", "YingYongWin");
        ctr.m_Back = Button("Back", ui);
        ctr.YanShiUI = Go("YanShiUI", ui, false);
        ctr.mbtn_yanshi1 = Button("yanshi1", ui);
        ctr.mbtn_yanshi2 = Button("yanshi2", ui);
        ctr.btn1 = Add<ParticleSystem>(Go("p1", par.transform));
        ctr.btn2 = Add<ParticleSystem>(Go("p2", par.transform));
        ctr.btn3 = Add<ParticleSystem>(Go("p3", par.transform));
        ctr.ParParent = par;
        ctr.myCollider = screen;
        ctr.myModel = model;
        ctr.Obj1Add = Gos(null, "Obj1");
        ctr.mySlider = meter;
        ctr.title = Go("Title", ui);
        StandInEngine.Step();
    }

    /// <summary>
    /// True when p lies within 1e-4 of a point on an 8 by 11 grid. x = -0.22 + 0.44·j/11 for j from
    /// 0 to 10 runs from -0.22 to 0.18, and y = 0.15 - 0.3·i/8 for i from 0 to 7 runs from 0.15
    /// down to -0.1125.
    /// </summary>
    static bool OnGrid(Vector3 p)
    {
        for (int i = 0; i < 8; i++)
            for (int j = 0; j < 11; j++)
                if (Math.Abs(p.x - (-0.22f + 0.44f * j / 11)) < 1e-4 && Math.Abs(p.y - (0.15f - 0.3f * i / 8)) < 1e-4) return true;
        return false;
    }

    [Fact]
    public void A2_05_ElectronDiffractionDemoSpawnsSpotsAndFollowsTheMeter()
    {
        Build();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(ctr.ParParent.activeSelf);

        // The first of the four buttons enters YanShi. This shows the particles with btn1 playing,
        // shows the demo UI and Obj1, and sets the field of view to 50; one frame later the rig
        // faces (20, 200, 0).
        StandInEngine.Click(ctr.m_4Btn[0].gameObject);
        Assert.Equal(Ass_DianZiYanShe_CtrBase.State.YanShi, Ass_DianZiYanShe_CtrBase.GetState());
        Assert.True(ctr.ParParent.activeSelf);
        Assert.True(ctr.btn1.isPlaying);
        Assert.True(ctr.YanShiUI.activeSelf);
        Assert.True(ctr.Obj1Add[0].activeSelf);
        Assert.Equal(50, ctr.m_MainCamera.fieldOfView);
        StandInEngine.Step();
        Near(new Vector3(20, 200, 0), rig.transform.eulerAngles);
        // A swipe at (100, 100) leaves the yaw at 200, while the same swipe at the default (600,
        // 600) turns it to 198.
        Swipe(-1, 0, 1, 100, 100);
        Near(200, rig.transform.eulerAngles.y);
        Swipe(-1, 0);
        Near(198, rig.transform.eulerAngles.y);

        // CanSprite turns on between 5.8 s and 6.1 s. After that, spots[1] sits on the grid,
        // partly transparent and scaled above 1.
        StandInEngine.Run(5.8f);
        Assert.False(ctr.CanSprite);
        StandInEngine.Run(0.3f);
        Assert.True(ctr.CanSprite);
        Assert.True(OnGrid(spots[1].transform.localPosition));
        Assert.True(spots[1].color.a < 1);
        Assert.True(spots[1].transform.localScale.x > 1);

        // The slider value goes straight into the curve's fillAmount, but the needle angle does
        // not rise with it: 0.1 gives 35°, 0.5 gives 34°, 0.9 gives 38° and 0.8 gives 21°.
        meter.mySlider.value = 0.1f;
        Near(0.1f, meter.Curve.fillAmount);
        Near(35, meter.zhizhen.localEulerAngles.z);
        Near(0.01f, meter.TeXiao(0));
        Near(0.256f, meter.myParOne.startSpeed);
        Near(1.44f, meter.myParOne.startLifetime);
        Near(0.82f, meter.myParTwo.startSpeed);
        Near(10, meter.myParTwo.emissionRate);
        Near(29.5f, meter.myParTwo.shape.angle);
        meter.mySlider.value = 0.5f;
        Near(34, meter.zhizhen.localEulerAngles.z);
        Near(17.5f, meter.myParTwo.emissionRate);
        meter.mySlider.value = 0.57f;
        Near(0.004f, meter.TeXiao(0));
        meter.mySlider.value = 0.9f;
        Near(38, meter.zhizhen.localEulerAngles.z);
        meter.mySlider.value = 0.8f;
        Near(21, meter.zhizhen.localEulerAngles.z);

        // The small camera's viewport starts at (0.7, 0.7, 0.3, 0.3). A zoom value of 0.5 makes it
        // (0.5, 0.5, 0.5, 0.5) and moves the target to z 210.
        Assert.Equal(new Rect(0.7f, 0.7f, 0.3f, 0.3f), zoom.myCam.rect);
        zoom.mySlider.value = 0.5f;
        Assert.Equal(new Rect(0.5f, 0.5f, 0.5f, 0.5f), zoom.myCam.rect);
        Assert.Equal(new Vector3(0, 0, 210), zoom.myTrans.localPosition);

        // A collision message carrying an object named Cube23 moves spots[1] to a fixed position.
        ctr.myCollider.SendMessage("OnParticleCollision", Go("Cube23"));
        Near(new Vector3(-0.18818f, 0.085f, 0), spots[1].transform.localPosition);

        // The light button swaps the sprite to close and hides BgLight, and a second click shows
        // BgLight again.
        StandInEngine.Click(ctr.m_CloseLightBtn.gameObject);
        Assert.Equal("close", ctr.m_CloseLightBtn.GetComponent<Image>().sprite.name);
        Assert.False(ctr.m_Bg[0].activeSelf);
        StandInEngine.Click(ctr.m_CloseLightBtn.gameObject);
        Assert.True(ctr.m_Bg[0].activeSelf);

        // The first Back returns to TheEmpty and clears CanSprite, hides the demo UI, shows the 3D
        // buttons, zeroes the needle and parks every spot at x -2000. A second Back, made from
        // TheEmpty, requests quit.
        StandInEngine.Click(ctr.m_Back.gameObject);
        Assert.Equal(Ass_DianZiYanShe_CtrBase.State.TheEmpty, Ass_DianZiYanShe_CtrBase.GetState());
        Assert.False(ctr.CanSprite);
        Assert.False(ctr.YanShiUI.activeSelf);
        Assert.True(ctr.m_3DUIParent.activeSelf);
        Assert.Equal(0, meter.zhizhen.localEulerAngles.z);
        Assert.All(spots, s => Assert.Equal(new Vector3(-2000, 0, 0), s.transform.localPosition));
        Assert.False(StandInEngine.QuitRequested);
        StandInEngine.Click(ctr.m_Back.gameObject);
        Assert.True(StandInEngine.QuitRequested);
    }

    [Fact]
    public void A2_05_ElectronDiffractionTabsOpenTheirWindowAndLockTheCamera()
    {
        Build();
        // For i = 1 to 3 the buttons open GaiNian, FenXi and YingYong: only window i-1 is active,
        // and the state value is i+1. The loop breaks at i = 3, so the checks after it run with
        // YingYong still open.
        for (int i = 1; i < 4; i++)
        {
            StandInEngine.Click(ctr.m_4Btn[i].gameObject);
            for (int w = 0; w < 3; w++) Assert.Equal(w == i - 1, ctr.m_Window[w].activeSelf);
            Assert.Equal((Ass_DianZiYanShe_CtrBase.State)(i + 1), Ass_DianZiYanShe_CtrBase.GetState());
            Assert.False(ctr.m_3DUIParent.activeSelf);
            if (i == 3) break;
            StandInEngine.Click(ctr.m_Back.gameObject);
            Assert.Equal(Ass_DianZiYanShe_CtrBase.State.TheEmpty, Ass_DianZiYanShe_CtrBase.GetState());
        }
        // Inside a tab the particles stay hidden, a swipe leaves the yaw at 200, and spots are not
        // enabled even after 6.1 s.
        Assert.False(ctr.ParParent.activeSelf);
        Assert.False(StandInEngine.QuitRequested);
        StandInEngine.Step();
        Swipe(-1, 0);
        Near(200, rig.transform.eulerAngles.y);
        StandInEngine.Run(6.1f);
        Assert.False(ctr.CanSprite);
    }
}
