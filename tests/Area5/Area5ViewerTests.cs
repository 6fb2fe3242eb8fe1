/*
 * Swipe and Pinch feed one frame of touch and axis input into StandInEngine and then clear it, so
 * later Steps see no input; the optics tests reuse both helpers. The magnetisation test drives
 * pan, zoom and reset on a panel whose starting position and scale it sets itself. The
 * linear-equations test steps the intro frame by frame and then switches models through the button
 * bar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The image viewer of the magnetisation page and the linear-equations model viewer.
public class Area5ViewerTests : SceneTest
{
    /// <summary>
    /// A single moved touch at a fixed point, with the Mouse X and Y axes carrying the motion,
    /// lasts for exactly one Step; clearing touches and zeroing the axes afterwards keeps later
    /// frames from moving anything.
    /// </summary>
    internal static void Swipe(float x, float y)
    {
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(100, 100) });
        StandInEngine.SetAxis("Mouse X", x);
        StandInEngine.SetAxis("Mouse Y", y);
        StandInEngine.Step();
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
    }

    /// <summary>
    /// The two fingers sit gap pixels apart around x 200 on the same row, for example 150 and 250
    /// for a gap of 100; only the distance between them changes from one call to the next.
    /// </summary>
    internal static void Pinch(float gap)
    {
        StandInEngine.SetTouches(
            new Touch { fingerId = 0, phase = TouchPhase.Moved, position = new Vector2(200 - gap / 2, 100) },
            new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(200 + gap / 2, 100) });
        StandInEngine.Step();
        StandInEngine.SetTouches();
    }

    [Fact]
    public void A5_05_MagnetisationImagePansZoomsAndResets()
    {
        // Starting inactive lets the panel be assigned before the viewer's start-up code runs.
        var viewer = Go("Viewer", null, false);
        viewer.AddComponent<DraSingleFingerLRUD>();
        viewer.AddComponent<DraTwoFingerZoom>();
        var v = viewer.AddComponent<ar_daxuewuli_citiezhidecihua_201894>();
        var panel = Go("ImagePanel").AddComponent<RectTransform>();
        // The reset button must restore this start, position 10, 20 and scale 0.7.
        panel.anchoredPosition3D = new Vector3(10, 20, 0);
        panel.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        v.imagePanel = panel.gameObject;
        var ctrl = Area5LessonTests.Auto(v).aniCtrl;
        viewer.SetActive(true);
        StandInEngine.Step();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

        // A Mouse X of -1 moves the panel from x 10 to 5 and hides the back button and title.
        Swipe(-1, 0.2f);
        Assert.Equal(new Vector3(5, 20, 0), panel.anchoredPosition3D);
        Assert.False(v.backBtn.activeSelf || v.title.activeSelf);
        // Four more swipes end the panel at 10, 15.
        Swipe(0.3f, 0.1f);
        Swipe(0, 1);
        Swipe(0.1f, -0.5f);
        Swipe(0.1f, -0.5f);
        Assert.Equal(new Vector3(10, 15, 0), panel.anchoredPosition3D);
        // Pinches at 100, then 80 and 60 pixels, take the scale from 0.7 to 0.72 and then to 0.68.
        Pinch(100);
        Assert.Equal(0.72f, panel.localScale.x, 4);
        Pinch(80);
        Pinch(60);
        Assert.Equal(new Vector3(0.68f, 0.68f, 0.68f), panel.localScale);

        // While the animation control is held, a swipe leaves x at 10, but a pinch still changes
        // the scale, from 0.68 to 0.70; after release, swipes pan again.
        StandInEngine.PointerDown(ctrl.gameObject);
        Swipe(-1, 0);
        Assert.Equal(10, panel.anchoredPosition3D.x);
        Pinch(100);
        Assert.Equal(0.70f, panel.localScale.x, 4);
        StandInEngine.PointerUp(ctrl.gameObject);
        Swipe(-1, 0);
        Assert.Equal(5, panel.anchoredPosition3D.x);

        // Reset brings back the back button and title and the exact starting position and scale.
        StandInEngine.Click(v.reshImageBtn.gameObject);
        Assert.True(v.backBtn.activeSelf && v.title.activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), panel.anchoredPosition3D);
        Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), panel.localScale);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_18_LinearEquationsIntroEllipsesAndModelSwitch()
    {
        var go = Go("ShuXue", null, false);
        var c = go.AddComponent<ar_shuxe_xianxingfangchengzu>();
        c.allBg = new[] { Go("Bg") };
        c.m_Camera = Go("Camera");
        c.m_Camera.AddComponent<Camera>();
        var bar = Go("BtnBar");
        Button("btn_1", bar.transform);
        Button("btn_3", bar.transform);
        c.BtnBase = new[] { bar };
        var panelParent = Go("TextPanel", null, false);
        var audio = panelParent.AddComponent<AudioSource>();
        // Turning off playOnAwake means the 10-second clip plays only when the lesson starts it.
        audio.playOnAwake = false;
        audio.clip = Area5LessonTests.Clip("intro", 10);
        c.ShowTextPanel = Go("Panel", panelParent.transform).AddComponent<Animator>();
        c.aniObjs = new[] { Go("Ellipse0"), Go("Ellipse1"), Go("Ellipse2") };
        Area5LessonTests.Auto(c);
        go.SetActive(true);

        // On the first Step the movable object and all three ellipses are off; the text panel, its
        // opening animation, the audio and the base model appear on the second Step.
        StandInEngine.Step();
        Assert.False(c.MoveObj.activeSelf);
        Assert.DoesNotContain(c.aniObjs, o => o.activeSelf);
        StandInEngine.Step();
        Assert.True(panelParent.activeSelf);
        Assert.True(c.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_in"));
        Assert.True(audio.isPlaying);
        Assert.True(c.BaseModel.activeSelf);
        Assert.False(c.UseModel.activeSelf);

        // Index 1 turns on only ellipse 1 and shows the movable object; resuming the audio hides
        // that object again.
        c.SetAvtive(1);
        Assert.True(c.MoveObj.activeSelf);
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(c.aniObjs, o => o.activeSelf));
        c.AudioPause();
        Assert.False(audio.isPlaying);
        c.AudioPlay();
        Assert.True(audio.isPlaying);
        Assert.False(c.MoveObj.activeSelf);

        // btn_3 and btn_1 switch between the two models, and exactly one of them is shown at a
        // time.
        StandInEngine.Click(bar.transform.Find("btn_3").gameObject);
        Assert.False(c.BaseModel.activeSelf);
        Assert.True(c.UseModel.activeSelf);
        StandInEngine.Click(bar.transform.Find("btn_1").gameObject);
        Assert.True(c.BaseModel.activeSelf);
        Assert.False(c.UseModel.activeSelf);
        c.OnExitCommon();
        Assert.True(c.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_out"));
        Area5LessonTests.NoErrors();
    }
}
