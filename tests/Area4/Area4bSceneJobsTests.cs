/*
 * Tests small scene components one behaviour each, driven by simulated gyro, touches, axes, clicks
 * and time. The behaviours are a gyro camera rig, a skybox cycler, swiping between subject
 * toggles, locking a question's answers, show-and-hide toggles and buttons, a fan turned over
 * time, and animators toggled by clicking a collider.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area4bSceneJobsTests : Area4bScene
{
    static GameObject MainCamera(Vector3 position)
    {
        var cam = Go("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.position = position;
        return cam;
    }

    static Touch Finger(TouchPhase phase, Vector2 position = default(Vector2))
    {
        return new Touch { fingerId = 0, phase = phase, position = position };
    }

    [Fact]
    public void A4_16_GyroTurnsTheCameraFromTheHeadingItStartedAt()
    {
        // The start attitude has a 30° heading, yet the camera is expected at identity after one
        // second, so the heading at start counts as zero.
        StandInEngine.SetGyroAttitude(Quaternion.Euler(0, 0, 30) * Quaternion.Euler(90, 0, 0));
        var cam = Go("Camera");
        Add<VR_TuoLuoYi_Helper>(Go("VR")).m_Camera = cam;
        StandInEngine.Run(1);
        Assert.True(Input.gyro.enabled);
        Assert.True(Quaternion.Angle(Quaternion.identity, cam.transform.rotation) < 0.01f);

        StandInEngine.SetGyroAttitude(Quaternion.Euler(0, 0, 120) * Quaternion.Euler(90, 0, 0));
        StandInEngine.Step();
        // The heading moves 90° further, and one Step covers 18° of it, a fifth of the gap; by the
        // later two-second run the camera has turned the full 90° to face left.
        Assert.Equal(18, Quaternion.Angle(Quaternion.identity, cam.transform.rotation), 2);
        StandInEngine.Run(2);
        Assert.True(Vector3.Distance(Vector3.left, cam.transform.forward) < 0.001f);

        // RestCamera is called with null and still resets the camera to identity.
        VR_TuoLuoYi_Helper.RestCamera(null);
        Assert.Equal(Quaternion.identity, cam.transform.rotation);
        NoErrors();
    }

    [Fact]
    public void A4_16_GyroStartedFlatLooksDown()
    {
        var cam = Go("Camera");
        Add<VR_TuoLuoYi_Helper>(Go("VR")).m_Camera = cam;
        StandInEngine.Run(2);
        Assert.True(Vector3.Distance(Vector3.down, cam.transform.forward) < 0.001f);
        NoErrors();
    }

    [Fact]
    public void A4_17_SkyboxButtonCyclesTheMaterials()
    {
        var sky = Add<SkyBoxCtrl>(Button("SkyBox", null).gameObject);
        sky.m_Material = new[] { new Material(Shader.Find("Skybox/6 Sided")), new Material(Shader.Find("Skybox/6 Sided")), new Material(Shader.Find("Skybox/6 Sided")) };
        StandInEngine.Step();
        Assert.Same(sky.m_Material[0], RenderSettings.skybox);
        // Each click advances one material, and the third click wraps back to the first.
        foreach (var i in new[] { 1, 2, 0, 1 })
        {
            StandInEngine.Click(sky.gameObject);
            Assert.Same(sky.m_Material[i], RenderSettings.skybox);
        }
    }

    [Fact]
    public void A4_18_SwipeStepsTheSubjectTogglesOncePerTouchAndWraps()
    {
        var group = Add<ToggleGroup>(Go("Subjects"));
        var toggles = new Toggle[4];
        for (int i = 0; i < 4; i++)
        {
            toggles[i] = Add<Toggle>(Go("Subject" + i, group.transform));
            toggles[i].isOn = i == 0;
            toggles[i].group = group;
        }
        Add<W_SceneChange>(Go("SceneChange")).GQ_PHX_Subjects = toggles;
        System.Func<int> on = () => System.Array.FindIndex(toggles, t => t.isOn);

        StandInEngine.SetTouches(Finger(TouchPhase.Moved));
        StandInEngine.SetAxis("Mouse X", -3);
        // A leftward axis steps from subject 0 back to 3, wrapping, and only once although several
        // frames run during the 0.1 s of the same touch.
        StandInEngine.Run(0.1f);
        Assert.Equal(3, on());
        StandInEngine.SetTouches(Finger(TouchPhase.Ended));
        StandInEngine.Step();
        StandInEngine.SetTouches(Finger(TouchPhase.Moved));
        StandInEngine.SetAxis("Mouse X", 3);
        StandInEngine.Run(0.1f);
        // A rightward axis wraps forward from 3 to 0.
        Assert.Equal(0, on());
        StandInEngine.SetTouches(Finger(TouchPhase.Ended));
        StandInEngine.Step();

        StandInEngine.SetTouches(Finger(TouchPhase.Moved));
        // With the vertical axis larger than the horizontal one, the move is not taken as a swipe,
        // so the subject stays at 0.
        StandInEngine.SetAxis("Mouse X", 1);
        StandInEngine.SetAxis("Mouse Y", -4);
        StandInEngine.Run(0.1f);
        Assert.Equal(0, on());
        StandInEngine.SetTouches(Finger(TouchPhase.Ended));
        StandInEngine.Step();
        StandInEngine.SetTouches(Finger(TouchPhase.Moved));
        StandInEngine.SetAxis("Mouse Y", 0);
        // Mouse X is still 1 from before, so once Mouse Y is cleared a new touch steps forward to
        // 1 in a single Step.
        StandInEngine.Step();
        Assert.Equal(1, on());
    }

    [Fact]
    public void A4_19_AnsweringLocksEveryChoiceOfTheQuestion()
    {
        var question = Go("Question");
        var choices = new[] { Button("A", question.transform), Button("B", question.transform), Button("C", question.transform) };
        Add<SubjectController>(question);
        StandInEngine.Step();
        Assert.True(System.Array.TrueForAll(choices, b => b.interactable));
        // Answering with any one choice disables every choice under the question.
        StandInEngine.Click(choices[1].gameObject);
        Assert.True(System.Array.TrueForAll(choices, b => !b.interactable));
    }

    [Fact]
    public void A4_20_TogglesAndButtonsShowAndHideTheirGroups()
    {
        var ctrl = Add<ToggleCtrlObjShowClose>(Go("Ctrl", null, false));
        Add<Toggle>(ctrl.gameObject);
        // The flag and both lists are set before activation, so the toggle starts on with its show
        // group visible and its close group hidden.
        ctrl.m_InitLoad = true;
        ctrl.showObjs = Gos(null, "Show1", "Show2");
        ctrl.CloseObjs = Gos(null, "Close1");
        ctrl.gameObject.SetActive(true);

        var pair = Go("Pair");
        var pairToggle = Add<Toggle>(Go("Toggle", pair.transform));
        var pairCtrl = Add<ToggleShowAndCloseObj>(pair);
        pairCtrl.open = Gos(null, "Open");
        pairCtrl.close = Gos(null, "Closed");

        var rush = Add<QieXingJieQu_Rush>(Button("Rush", null).gameObject);
        rush.m_IsUseButton = true;
        rush.m_InitAnimator = true;
        rush.CloseObjs = new[] { Go("Playing"), Go("Idle", null, false) };
        var anim = Add<Animator>(rush.CloseObjs[0]);
        var hide = Add<QieXingJieQu_Rush>(Add<Toggle>(Go("Hide")).gameObject);
        hide.CloseObjs = Gos(null, "Cut1", "Cut2");
        var helper = Add<SetActiveHelper>(Go("Helper"));
        StandInEngine.Step();

        Assert.True(ctrl.GetComponent<Toggle>().isOn);
        Assert.True(Shown(ctrl.showObjs[0]) && Shown(ctrl.showObjs[1]));
        Assert.False(Shown(ctrl.CloseObjs[0]));
        StandInEngine.Click(ctrl.gameObject);
        Assert.False(Shown(ctrl.showObjs[1]));
        Assert.True(Shown(ctrl.CloseObjs[0]));

        // The paired controller finds its Toggle on a child, which is never assigned to it; each
        // click swaps which list is shown.
        StandInEngine.Click(pairToggle.gameObject);
        Assert.True(Shown(pairCtrl.open[0]));
        Assert.False(Shown(pairCtrl.close[0]));
        StandInEngine.Click(pairToggle.gameObject);
        Assert.False(Shown(pairCtrl.open[0]));
        Assert.True(Shown(pairCtrl.close[0]));

        anim.Play("Cut");
        StandInEngine.Run(0.5f);
        // The click leaves Playing shown but takes its animator out of Cut, and hides Idle.
        StandInEngine.Click(rush.gameObject);
        Assert.True(Shown(rush.CloseObjs[0]));
        Assert.False(anim.GetCurrentAnimatorStateInfo(0).IsName("Cut"));
        Assert.False(Shown(rush.CloseObjs[1]));
        StandInEngine.Click(hide.gameObject);
        Assert.False(Shown(hide.CloseObjs[0]) || Shown(hide.CloseObjs[1]));

        helper.SetActive(0);
        Assert.False(Shown(helper.gameObject));
        // Only 1 shows the helper's object; 0 hides it, and 2 leaves it hidden.
        helper.SetActive(2);
        Assert.False(Shown(helper.gameObject));
        helper.SetActive(1);
        Assert.True(Shown(helper.gameObject));
        NoErrors();
    }

    [Fact]
    public void A4_21_CompressorFanTurnsEachPhysicsStep()
    {
        var fan = Go("Compressor_Flabellum", Go("Refrigerator").transform);
        Add<Refrigerator>(Go("Ctrl"));
        StandInEngine.Run(0.1f);
        // The expected 150° about Vector3.left is the total turn after 0.1 s of running.
        Assert.True(Quaternion.Angle(Quaternion.AngleAxis(150, Vector3.left), fan.transform.rotation) < 0.01f);
    }

    [Fact]
    public void A4_22_ClickOnAnyColliderTogglesTheAnimators()
    {
        MainCamera(new Vector3(0, 0, -10));
        var part = Go("NuoDun");
        Add<BoxCollider>(part);
        var ctrl = Add<ReLiXue_ObjCtrl>(Go("Ctrl"));
        ctrl.m_AnimatorName = "Run";
        ctrl.m_NuoDunAnimator = new[] { Add<Animator>(Go("A")), Add<Animator>(Go("B")) };
        System.Action<Vector3> click = p =>
        {
            StandInEngine.SetMousePosition(p);
            StandInEngine.SetMouseButton(0, true);
            StandInEngine.Step();
            StandInEngine.SetMouseButton(0, false);
            StandInEngine.Step();
        };
        // With the camera at z = -10 looking along +z, the centre of the screen is over the
        // collider at the origin, while the screen corner misses it.
        var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        click(centre);
        Assert.True(System.Array.TrueForAll(ctrl.m_NuoDunAnimator, a => a.enabled && a.GetCurrentAnimatorStateInfo(0).IsName("Run")));
        // A click that misses the collider leaves the animators enabled.
        click(Vector3.zero);
        Assert.True(ctrl.m_NuoDunAnimator[1].enabled);
        // A touch alone, without a mouse click, does not toggle the animators; the empty
        // SetTouches clears it again.
        StandInEngine.SetTouches(Finger(TouchPhase.Began, centre));
        StandInEngine.Step();
        StandInEngine.SetTouches();
        Assert.True(ctrl.m_NuoDunAnimator[1].enabled);
        click(centre);
        Assert.True(System.Array.TrueForAll(ctrl.m_NuoDunAnimator, a => !a.enabled));
        NoErrors();
    }
}
