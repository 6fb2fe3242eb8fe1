/*
 * Tests for the double-slit scene: the camera flight to the board, finger control of the model,
 * and two small animation helpers. Build resets three static switches on the finger component,
 * then places a board camera, a camera rig at (0, 0, -20), the model turned 50° in yaw, and the
 * controller with its three panels. The first test flies the rig to the board and back and steers
 * the model with swipes, buttons and pinches. The second turns up/down control off and drives the
 * animator event methods, and the third alternates a pump animation from a button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area2DoubleSlitTests : Area2Test
{
    AssYangShiShuangFengGanShe_GameCtr ctr;
    AssYangShiShuangFengGanShe_FingerCtrl3DModel finger;
    Transform model;
    Camera cam;

    void Build(bool noUpDown = false)
    {
        // Static fields keep their values from one test to the next, so all three are set to false
        // before any component reads them.
        AssYangShiShuangFengGanShe_FingerCtrl3DModel.m_LeftRightIsNoUse = false;
        AssYangShiShuangFengGanShe_FingerCtrl3DModel.m_UpDownIsNoUse = false;
        AssYangShiShuangFengGanShe_FingerCtrl3DModel.m_MaxMinIsNoUse = false;
        var board = Go("BlackBoardCam");
        board.transform.position = new Vector3(0, 5, -10);
        board.transform.rotation = Quaternion.Euler(10, 0, 0);
        var rig = Go("thisCam");
        rig.transform.position = new Vector3(0, 0, -20);
        cam = Add<Camera>(Go("Camera", rig.transform));
        model = Go("ShuangFeng").transform;
        model.rotation = Quaternion.Euler(0, 50, 0);
        finger = Add<AssYangShiShuangFengGanShe_FingerCtrl3DModel>(rig);
        finger.target = model;
        finger.m_MainCamera = cam;
        finger.m_UpDownNoUse = noUpDown;
        ctr = Add<AssYangShiShuangFengGanShe_GameCtr>(Go("GameCtr"));
        ctr.blackCam = board;
        ctr.thisCam = rig;
        var ui = Go("Canvas").transform;
        ctr.concerpt = Go("concerpt", ui);
        ctr.apply = Go("apply", ui);
        ctr.femxi = Go("fenxi", ui);
        StandInEngine.Step();
    }

    /// <summary>
    /// The model's world yaw in degrees, which the swipe and button checks compare.
    /// </summary>
    float Yaw { get { return model.eulerAngles.y; } }

    [Fact]
    public void A2_03_DoubleSlitFliesToTheBoardShowsOnePanelAndFliesBack()
    {
        Build();
        Assert.False(ctr.concerpt.activeSelf);
        // Flying with "active2" disables the finger control at once. The apply panel is still
        // hidden at 2 s and appears by 4.1 s, when the rig has reached the board's position and
        // 10° pitch.
        ctr.ConCerptOrFenxiOrApplyCtr("active2");
        Assert.False(finger.enabled);
        StandInEngine.Run(2);
        Assert.False(ctr.apply.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.Equal(new Vector3(0, 5, -10), ctr.thisCam.transform.position);
        Near(new Vector3(10, 0, 0), ctr.thisCam.transform.eulerAngles);
        Assert.True(ctr.apply.activeSelf);
        ctr.ConCerptOrFenxiOrApplyCtr("active1");
        Assert.True(ctr.concerpt.activeSelf);
        Assert.False(ctr.apply.activeSelf);
        Assert.False(ctr.femxi.activeSelf);

        // The field of view is set to 40 first, so its reset to 60 by Show can be seen. Show moves
        // the rig back at once, the panel goes one frame later, and finger control returns only
        // after about 4 s.
        cam.fieldOfView = 40;
        ctr.Show();
        Assert.Equal(new Vector3(0, 0, -20), ctr.thisCam.transform.position);
        Assert.Equal(60, cam.fieldOfView);
        StandInEngine.Step();
        Assert.False(ctr.concerpt.activeSelf);
        Assert.False(finger.enabled);
        StandInEngine.Run(4.1f);
        Assert.True(finger.enabled);

        // One frame with Mouse X at -1 turns the yaw from 50 to 52. One frame at +1 with Mouse Y
        // 0.5 brings it back to 50.
        Swipe(-1, 0);
        Near(52, Yaw);
        Swipe(1, 0.5f);
        Near(50, Yaw);
        // Starting at 87, three frames left end at 91 instead of 93. Starting at 13, three frames
        // right end at 9 instead of 7. small then adds 2 to give 11, and two calls to big return
        // it to 9, not 7.
        model.rotation = Quaternion.Euler(0, 87, 0);
        Swipe(-1, 0, 3);
        Near(91, Yaw);
        model.rotation = Quaternion.Euler(0, 13, 0);
        Swipe(1, 0, 3);
        Near(9, Yaw);
        finger.small();
        Near(11, Yaw);
        finger.big();
        finger.big();
        Near(9, Yaw);
        // From the identity rotation, one frame of Mouse Y at +1 pitches the model 2° about x.
        model.rotation = Quaternion.identity;
        Swipe(0, 1);
        Near(new Vector3(2, 0, 0), model.eulerAngles);

        // The spans grow from 110 to 500 in steps of 10, one frame each, and leave the field of
        // view at 24. Closing from 490 down to 100 leaves it at 51.
        Pinch(Enumerable.Range(1, 40).Select(i => 100f + 10 * i).ToArray());
        Assert.Equal(24, cam.fieldOfView);
        Pinch(Enumerable.Range(1, 40).Select(i => 500f - 10 * i).ToArray());
        Assert.Equal(51, cam.fieldOfView);
    }

    [Fact]
    public void A2_03_DoubleSlitUpDownSwitchOffAndAnimationEvents()
    {
        // With up/down turned off, an up swipe followed by a down swipe leaves the rotation
        // exactly as it was, while a left swipe still adds 2° of yaw.
        Build(noUpDown: true);
        Swipe(0, 1);
        Swipe(0, -1);
        Assert.Equal(Quaternion.Euler(0, 50, 0), model.rotation);
        Swipe(-1, 0);
        Near(52, Yaw);

        var go = Go("Light");
        var ani = Add<Animator>(go);
        var events = Add<AssYangShiShuangFengGanShe_AnimatorCtr>(go);
        events.guangBan = Go("guangBan", null, false);
        // playNone plays the named state, and a null name leaves the current state playing.
        events.playNone("ganshe");
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("ganshe"));
        events.playNone(null);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("ganshe"));
        events.SetGuangBanActive();
        Assert.True(events.guangBan.activeSelf);
        events.SetGuangBanInActive();
        Assert.False(events.guangBan.activeSelf);
    }

    [Fact]
    public void A2_04_PumpButtonAlternatesTheTwoAnimationsAndTheCover()
    {
        // With name1 "close" and name2 "open", the first click plays open and shows the cover, and
        // the second plays close and hides it. Once name2 is empty, a third click leaves close
        // playing but shows the cover.
        var ani = Add<Animator>(Go("BengTi"));
        var btn = Button("Play", Go("Canvas").transform);
        var toggle = Add<AssZhuSaiBengBengTi_AnimatorCtrl>(btn.gameObject);
        toggle.name1 = "close";
        toggle.name2 = "open";
        toggle.myAni = ani;
        toggle.cover = Add<Image>(Go("Cover", null, false));
        StandInEngine.Step();

        StandInEngine.Click(btn.gameObject);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("open"));
        Assert.True(toggle.cover.gameObject.activeSelf);
        StandInEngine.Click(btn.gameObject);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("close"));
        Assert.False(toggle.cover.gameObject.activeSelf);
        toggle.name2 = string.Empty;
        StandInEngine.Click(btn.gameObject);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("close"));
        Assert.True(toggle.cover.gameObject.activeSelf);
    }
}
