/*
 * Drives the gesture components with scripted mouse, touch and key input on StandInEngine, then
 * checks the transforms, fields of view and animator state they leave behind. Each test builds its
 * objects with the Area2Test helpers and calls Step so the components run their start-up. It then
 * alternates input with Step or Run before asserting. Some components keep static state, so tests
 * clear those flags first and check that a singleton is cleared when its object is destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class Area2GestureTests : Area2Test
{
    [Fact]
    public void A2_12_SmallModelFollowsTheMouseWhileHeldAndNotDuringAPinch()
    {
        // The camera sits 10 units in front of the model's plane, so the assertions convert screen
        // points at depth 10 to land on that plane.
        var camGo = Go("Main Camera");
        camGo.tag = "MainCamera";
        camGo.transform.position = new Vector3(0, 0, -10);
        var cam = Add<Camera>(camGo);
        var model = Go("XiaoMoXing");
        model.transform.localPosition = new Vector3(0, 0, 0);
        Add<BoxCollider>(model);
        var drag = Add<AssXiaoMoXing_clickmove>(model);
        StandInEngine.Step();

        // Dragging from (960, 540) to (1060, 640) with the button held carries the model to the
        // world point under the mouse within 0.1 s.
        StandInEngine.SetMousePosition(new Vector3(960, 540));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMousePosition(new Vector3(1060, 640));
        StandInEngine.Run(0.1f);
        Near(cam.ScreenToWorldPoint(new Vector3(1060, 640, 10)), model.transform.position);
        // Two moving touches make a pinch; while they last, moving the mouse on to (1160, 640)
        // leaves the model where it was.
        StandInEngine.SetTouches(Finger(TouchPhase.Moved), Finger(TouchPhase.Moved, 700, 700, 1));
        StandInEngine.Step();
        StandInEngine.SetMousePosition(new Vector3(1160, 640));
        StandInEngine.Run(0.1f);
        Near(cam.ScreenToWorldPoint(new Vector3(1060, 640, 10)), model.transform.position);
        // Once the touches clear, the model catches up with the mouse. After the button is
        // released, it ignores the mouse.
        StandInEngine.SetTouches();
        StandInEngine.Run(0.1f);
        Near(cam.ScreenToWorldPoint(new Vector3(1160, 640, 10)), model.transform.position);
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Run(0.1f);
        StandInEngine.SetMousePosition(new Vector3(560, 540));
        StandInEngine.Run(0.1f);
        Near(cam.ScreenToWorldPoint(new Vector3(1160, 640, 10)), model.transform.position);

        // After a one-second pause a single click logs nothing; a second click one Step later adds
        // the checked entry.
        StandInEngine.Run(1);
        StandInEngine.Click(model);
        Assert.DoesNotContain("双击", StandInEngine.Logs);
        StandInEngine.Step();
        StandInEngine.Click(model);
        Assert.Contains("双击", StandInEngine.Logs);

        // With is3dModel set, re-enabling the object puts it back at local position zero, undoing
        // the drag above.
        drag.is3dModel = true;
        model.SetActive(false);
        model.SetActive(true);
        Assert.Equal(Vector3.zero, model.transform.localPosition);
    }

    static GameObject Rig(Vector3 euler, out Camera cam)
    {
        var rig = Go("CameraRig");
        rig.transform.eulerAngles = euler;
        cam = Add<Camera>(Go("Camera", rig.transform));
        return rig;
    }

    [Fact]
    public void A2_20_OrbitRigTurnsWrapsPitchZoomsAndFliesToPoses()
    {
        var rig = Rig(new Vector3(1, 30, 0), out var cam);
        var ctrl = Add<CameraCtrl>(rig);
        // The static Intance is set as soon as the controller is added, before any Step.
        Assert.Same(ctrl, CameraCtrl.Intance);
        StandInEngine.Step();

        // Each horizontal swipe step turns yaw by 2: 30 becomes 28, then two steps right give 32.
        Swipe(-1, 0);
        Near(new Vector3(1, 28, 0), rig.transform.localEulerAngles);
        Swipe(1, 0, 2);
        // These values pin the pitch range across the wrap. One upward step from pitch 1 reads
        // 360, and upward swiping stops at 280. Downward swiping passes 0 and stops at 80.
        Swipe(0, 1);
        Assert.Equal(360, CameraCtrl.m_UpDownTemp);
        Swipe(0, 1, 41);
        Assert.Equal(280, CameraCtrl.m_UpDownTemp);
        Swipe(0, -0.5f, 40);
        Assert.Equal(0, CameraCtrl.m_UpDownTemp);
        Swipe(0, -1, 41);
        Assert.Equal(80, CameraCtrl.m_UpDownTemp);
        Near(new Vector3(80, 32, 0), rig.transform.localEulerAngles);

        // Spreading from 100 to 200 narrows the default field of view of 60 to 56.
        Pinch(100, 200);
        Assert.Equal(56, cam.fieldOfView);
        Pinch(100);
        Assert.Equal(58, cam.fieldOfView);
        // Key A held for one Step turns yaw from 32 to 30; E held for a second leaves field of
        // view at exactly 8.
        StandInEngine.SetKey(KeyCode.A, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.A, false);
        Near(30, rig.transform.localEulerAngles.y);
        StandInEngine.SetKey(KeyCode.E, true);
        StandInEngine.Run(1);
        StandInEngine.SetKey(KeyCode.E, false);
        Assert.Equal(8, cam.fieldOfView);
        ctrl.SetCmeraRoationCanUse(false);
        Swipe(-1, 0);
        Near(30, rig.transform.localEulerAngles.y);

        // The pose's position and angles, and its child camera's field of view, are the targets
        // CameraMove eases to within 1.1 s. A pose without a camera restores 60.
        var pose = Go("R1");
        pose.transform.localPosition = new Vector3(1, 2, 3);
        pose.transform.localEulerAngles = new Vector3(10, 90, 0);
        Add<Camera>(Go("Camera", pose.transform)).fieldOfView = 30;
        ctrl.CameraMove(pose);
        StandInEngine.Run(1.1f);
        Near(new Vector3(1, 2, 3), rig.transform.localPosition);
        Near(new Vector3(10, 90, 0), rig.transform.localEulerAngles);
        Near(30, cam.fieldOfView);
        ctrl.CameraMove(Go("R2"));
        StandInEngine.Run(1.1f);
        Near(60, cam.fieldOfView);
        // InitPosition returns the rig to the origin with angles (1, 30, 0) and field of view 60.
        ctrl.InitPosition();
        StandInEngine.Run(1.1f);
        Near(Vector3.zero, rig.transform.localPosition);
        Near(new Vector3(1, 30, 0), rig.transform.localEulerAngles);
        Near(60, cam.fieldOfView);

        // Destroy takes effect at the end of the frame, so the instance is checked after a Step.
        Object.Destroy(rig);
        StandInEngine.Step();
        Assert.Null(CameraCtrl.Intance);
    }

    [Fact]
    public void A2_21_RoamingCameraTurnsRootAndPitchesCameraButNotOverItsUi()
    {
        Add<EventSystem>(Go("EventSystem"));
        var rig = Rig(new Vector3(0, 40, 0), out var cam);
        // Pitch is kept on the child camera and yaw on the rig, and CameraCtrlTwo turns each
        // separately.
        cam.transform.localEulerAngles = new Vector3(10, 0, 0);
        var ctrl = Add<CameraCtrlTwo>(rig);
        var ui = Button("Panel", Go("Canvas").transform);
        Add<UnityEngine.UI.Image>(ui.gameObject);
        StandInEngine.Step();

        // A downward step pitches from 10 to 12, and T held for 0.1 s brings pitch to 2. H then
        // puts yaw back to 40 from the 38 left by the first swipe.
        Swipe(-1, 0);
        Swipe(0, -1);
        Near(new Vector3(12, 0, 0), cam.transform.localEulerAngles);
        StandInEngine.SetKey(KeyCode.T, true);
        StandInEngine.Run(0.1f);
        StandInEngine.SetKey(KeyCode.T, false);
        Near(2, cam.transform.localEulerAngles.x);
        StandInEngine.SetKey(KeyCode.H, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.H, false);
        Near(40, rig.transform.localEulerAngles.y);

        // A touch that begins while the pointer is down on the Image panel cannot turn the rig,
        // even over three swipe steps.
        StandInEngine.PointerDown(ui.gameObject);
        StandInEngine.SetTouches(Finger(TouchPhase.Began));
        StandInEngine.Step();
        Swipe(-1, 0, 3);
        Near(40, rig.transform.localEulerAngles.y);
        StandInEngine.PointerUp(ui.gameObject);
        Lift();
        Swipe(-1, 0);
        Near(38, rig.transform.localEulerAngles.y);
        // StopUse with the mouse elsewhere does not block the next touch, which turns yaw from 38
        // to 36.
        StandInEngine.SetMousePosition(new Vector3(600, 600));
        ctrl.StopUse(Vector2.zero);
        StandInEngine.SetTouches(Finger(TouchPhase.Began));
        StandInEngine.Step();
        Swipe(-1, 0);
        Near(36, rig.transform.localEulerAngles.y);

        Pinch(100, 200);
        Assert.Equal(56, cam.fieldOfView);
        ctrl.CameraFildMove(30, 0.5f);
        StandInEngine.Run(0.6f);
        Near(30, cam.fieldOfView);
        ctrl.CameraMove(1, 2, 3, 0, 90, 45, 20, 0, 0);
        StandInEngine.Run(1.1f);
        Near(new Vector3(0, 90, 0), rig.transform.localEulerAngles);
        Near(new Vector3(20, 0, 0), cam.transform.localEulerAngles);
        ctrl.InitPosition();
        StandInEngine.Run(1.1f);
        Near(new Vector3(0, 40, 0), rig.transform.localEulerAngles);
        Near(new Vector3(10, 0, 0), cam.transform.localEulerAngles);
        Near(60, cam.fieldOfView);
        // After InitPosition one downward step again gives pitch 12, so pitch tracking restarts
        // from 10.
        Swipe(0, -1);
        Near(new Vector3(12, 0, 0), cam.transform.localEulerAngles);
    }

    [Fact]
    public void A2_22_TouchToolsTurnTheModelAndZoomTheCamera()
    {
        // These flags are static and shared by every instance, so they are cleared first and
        // restored before the next tool is built.
        CtrlCamera_3DToole.m_LeftRightIsNoUse = CtrlCamera_3DToole.m_UpDownIsNoUse = CtrlCamera_3DToole.m_MaxMinIsNoUse = false;
        var model = Go("Model").transform;
        var cam = Add<Camera>(Go("Camera"));
        var tool = Add<CtrlCamera_3DToole>(Go("Tool"));
        tool.target = model;
        tool.m_MainCamera = cam;
        StandInEngine.Step();
        // Start sets orthographicSize to 1.5, the value the model tool below zooms from.
        Assert.Equal(1.5f, cam.orthographicSize);
        // Horizontal swipes turn the target about y by 2 per step, wrapping 0 to 358 and then up
        // to 2; vertical swipes turn it about x.
        Swipe(-1, 0);
        Near(358, model.eulerAngles.y);
        Swipe(1, 0, 2);
        Near(2, model.eulerAngles.y);
        model.rotation = Quaternion.identity;
        Swipe(0, 1);
        Near(2, model.eulerAngles.x);
        // Forty spreading steps from 110 to 500 give field of view 24; forty closing steps back
        // down to 100 give 51.
        Pinch(Enumerable.Range(1, 40).Select(i => 100f + 10 * i).ToArray());
        Assert.Equal(24, cam.fieldOfView);
        Pinch(Enumerable.Range(1, 40).Select(i => 500f - 10 * i).ToArray());
        Assert.Equal(51, cam.fieldOfView);
        // With left-right turning and zoom disabled, the swipe and the pinch change nothing.
        CtrlCamera_3DToole.m_LeftRightIsNoUse = CtrlCamera_3DToole.m_MaxMinIsNoUse = true;
        model.rotation = Quaternion.identity;
        Swipe(-1, 0);
        Pinch(100, 300);
        Assert.Equal(Quaternion.identity, model.rotation);
        Assert.Equal(51, cam.fieldOfView);
        CtrlCamera_3DToole.m_LeftRightIsNoUse = CtrlCamera_3DToole.m_MaxMinIsNoUse = false;
        Object.Destroy(tool.gameObject);

        // CtrlModel_3DTool turns the model the same way but zooms orthographicSize instead: the
        // same pinches take 1.5 to about 1.29 and then to 2.01.
        var mtool = Add<CtrlModel_3DTool>(Go("ModelTool"));
        mtool.target = model;
        mtool.m_MainCamera = cam;
        StandInEngine.Step();
        Swipe(-1, 0);
        Swipe(1, 0);
        Near(0, model.eulerAngles.y);
        Swipe(0, -1);
        // A downward step tilts x by -5, which wraps to 355.
        Near(355, model.eulerAngles.x);
        Pinch(Enumerable.Range(1, 40).Select(i => 100f + 10 * i).ToArray());
        Near(1.29f, cam.orthographicSize);
        Pinch(Enumerable.Range(1, 40).Select(i => 500f - 10 * i).ToArray());
        Near(2.01f, cam.orthographicSize);
    }

    [Fact]
    public void A2_23_SwipeDownScrubsTheAnimationUntilLiftOrSwipeUp()
    {
        FingerCtrl3DModel.m_LeftRightIsNoUse = false;
        // The object starts inactive so m_Animator is assigned before activation; the first Step
        // then disables the animator.
        var go = Go("Model", null, false);
        var ani = Add<Animator>(go);
        Wired<CtrlAnmatorFingerPlay>(go, c => c.m_Animator = ani);
        go.SetActive(true);
        Assert.True(ani.enabled);
        StandInEngine.Step();
        Assert.False(ani.enabled);
        ani.Play("Zhankai");
        // Ten downward steps re-enable the animator playing Zhankai, set the static flag and
        // advance past normalized time 0.15. An upward step pauses it again, so 0.2 s adds less
        // than 0.03.
        Swipe(0, -1, 10);
        Assert.True(ani.enabled);
        Assert.True(FingerCtrl3DModel.m_LeftRightIsNoUse);
        float t = ani.GetCurrentAnimatorStateInfo(0).normalizedTime;
        Assert.True(t > 0.15f);
        Swipe(0, 1);
        Assert.False(ani.enabled);
        StandInEngine.Run(0.2f);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).normalizedTime < t + 0.03f);
        Swipe(0, -1);
        Assert.True(ani.enabled);
        // Lifting the finger stops scrubbing and clears the static flag.
        Lift();
        Assert.False(ani.enabled);
        Assert.False(FingerCtrl3DModel.m_LeftRightIsNoUse);
    }

    [Fact]
    public void A2_24_PinchScalesTheFirstChildByFixedSteps()
    {
        var frame = Go("Frame");
        var pic = Go("Picture", frame.transform);
        pic.transform.localScale = new Vector3(16, 10, 1);
        Add<ChangeSize>(frame);
        StandInEngine.Step();
        // Two fingers beginning 100 apart set the reference distance without scaling.
        StandInEngine.SetTouches(Finger(TouchPhase.Began, 900, 540), Finger(TouchPhase.Began, 1000, 540, 1));
        StandInEngine.Step();
        Assert.Equal(new Vector3(16, 10, 1), pic.transform.localScale);
        // Steps are a tenth of the starting scale, (1.6, 1, 0.1), on every axis. Two steps up give
        // 19.2, 12, 1.2, and one step down gives 17.6, 11, 1.1.
        Pinch(200, 300);
        Near(new Vector3(19.2f, 12, 1.2f), pic.transform.localScale);
        Pinch(250, 250);
        Near(new Vector3(17.6f, 11, 1.1f), pic.transform.localScale);
    }
}
