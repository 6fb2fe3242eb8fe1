/*
 * Builds a viewer scene object by object: a root with a camera rig, a sound group, part buttons, a
 * two-part model, a text panel, a move model and a button bar. It attaches
 * ar_shuxe_xianxingfangchengzu and fills every field before the first Step, so start-up sees the
 * complete scene. One test then drives the component through its features in order, asserting
 * after each: orbit and zoom, the highlight, isolate and reset cycle for a part, background
 * cycling, wrapped text with music ducking, the rotation lock while the move model is pressed, and
 * the bar buttons that swap models. Each stage starts from the state the previous one left.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area3ViewerTests : Area3Test
{
    [Fact]
    public void A3_10_ViewerTurnsCyclesPartsShowsTextAndResets()
    {
        var root = Go("Viewer");
        var rig = Go("CameraFinger", root.transform);
        var cam = Go("Main Camera", rig.transform).AddComponent<Camera>();
        cam.fieldOfView = 30;
        var sound = Go("Sound");
        Sound(Go("Gear", sound.transform), 1);
        var bgm = Sound(Go("BG", sound.transform), 10);
        var parts = Go("Parts");
        Button("Gear", parts.transform);
        Button("Screen", parts.transform);
        var model = Go("Model");
        var gear = Go("Gear", model.transform);
        gear.transform.position = new Vector3(3, 0, 0);
        Mesh(gear, "Gear");
        Mesh(Go("Bolt", gear.transform), "Bolt");
        var screen = Go("Screen", model.transform);
        Mesh(screen, "Screen");
        var textPanel = Go("TextPanel");
        var text = Text("Text", textPanel.transform);
        var moveModel = Go("MoveModel");
        moveModel.transform.position = new Vector3(1, 2, 3);
        var bar = Go("Bar");
        Button("btn_1", bar.transform);
        Button("btn_3", bar.transform);
        var intro = Go("Intro", null, false);
        var introAudio = Sound(intro, 5);
        var v = root.AddComponent<ar_shuxe_xianxingfangchengzu>();
        v.m_LeftRight = rig;
        v.m_Camera = cam.gameObject;
        v.allBg = new[] { Go("Bg0"), Go("Bg1"), Go("Bg2") };
        v.changeSceneBtn = Button("Change", null);
        v.sound = sound;
        v.allBtnParent = parts;
        v.model = model;
        v.materialBase = Mat("Dim");
        v.materialShow = Mat("Bright");
        v.showTextPanel = textPanel;
        v.hang = 4;
        v.modelMove = moveModel;
        v.BtnBase = new[] { bar };
        v.BaseModel = Go("BaseModel");
        v.UseModel = Go("UseModel");
        v.ShowTextPanel = Go("Anim", intro.transform).AddComponent<Animator>();
        v.aniObjs = new[] { Go("E1"), Go("E2"), Go("E3") };
        v.MoveObj = Go("MoveObj");
        // The asserts below describe the start state: the base model is shown, the use model, the
        // text panel and the first animation object are hidden, and the intro plays its audio and
        // the "main_menu_showtxt_in" state.
        StandInEngine.Step();
        StandInEngine.Step();

        Assert.True(v.BaseModel.activeSelf);
        Assert.False(v.UseModel.activeSelf || textPanel.activeSelf || v.MoveObj.activeSelf || v.aniObjs[0].activeSelf);
        Assert.True(intro.activeSelf && introAudio.isPlaying);
        Assert.True(v.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_in"));

        // Worked numbers: a Mouse X swipe of -1 takes the rig yaw from 0 to -2, read back as 358.
        // Holding S for one second gives a pitch of 82. Holding E for half a second narrows the
        // field of view from 30 to 18.
        Swipe("Mouse X", -1);
        Assert.Equal(358f, rig.transform.localEulerAngles.y, 3);
        Hold(KeyCode.S, 1f);
        Assert.Equal(82f, rig.transform.localEulerAngles.x, 3);
        Hold(KeyCode.E, 0.5f);
        Assert.Equal(18f, cam.fieldOfView);

        // The first click on the Gear button gives Screen the Dim material and gives Gear and its
        // Bolt child the Bright one. Gear itself is expected to be inactive 0.3 s later.
        StandInEngine.Click(parts.transform.Find("Gear").gameObject);
        Assert.Equal("Dim", MatName(screen));
        Assert.Equal("Bright", MatName(gear));
        Assert.Equal("Bright", MatName(gear.transform.Find("Bolt").gameObject));
        StandInEngine.Run(0.3f);
        Assert.False(gear.activeSelf);
        // The second click brings Gear back and hides Screen, which now holds its own material
        // instance. After 0.6 s the rig sits at Gear's position, (3,0,0).
        StandInEngine.Click(parts.transform.Find("Gear").gameObject);
        Assert.True(gear.activeSelf);
        Assert.False(screen.activeSelf);
        Assert.Equal("Screen (Instance)", MatName(screen));
        StandInEngine.Run(0.6f);
        Near(new Vector3(3, 0, 0), rig.transform.position);
        // The third click undoes everything. After 0.6 s Screen is visible again, the rig's
        // position and angles are zero, and the field of view is back to the 30 set at the start.
        StandInEngine.Click(parts.transform.Find("Gear").gameObject);
        StandInEngine.Run(0.6f);
        Assert.True(screen.activeSelf);
        Near(Vector3.zero, rig.transform.position);
        Near(Vector3.zero, rig.transform.localEulerAngles);
        Assert.Equal(30f, cam.fieldOfView);

        // Each click plus a Step moves to the next background. The index (i + 1) % 3 wraps 2 back
        // to 0, and exactly one background is active after every click.
        for (int i = 0; i < 3; i++)
        {
            StandInEngine.Click(v.changeSceneBtn.gameObject);
            StandInEngine.Step();
            Assert.True(v.allBg[(i + 1) % 3].activeSelf);
            Assert.Single(v.allBg, b => b.activeSelf);
        }

        v.ShowText("Gear", "abcdefgh");
        Assert.True(textPanel.activeSelf);
        Assert.Equal("　　ab\ncdef\ngh", text.text);
        Assert.True(sound.transform.Find("Gear").GetComponent<AudioSource>().isPlaying);
        Assert.False(bgm.isPlaying);
        StandInEngine.Run(1.1f);
        Assert.True(bgm.isPlaying);

        // While the pointer is down on the move model, holding A leaves the yaw at 0. After
        // release, one Step with A still held turns it to 358.
        StandInEngine.PointerDown(moveModel);
        StandInEngine.SetKey(KeyCode.A, true);
        StandInEngine.Step();
        Assert.Equal(0f, rig.transform.localEulerAngles.y, 3);
        StandInEngine.PointerUp(moveModel);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.A, false);
        Assert.Equal(358f, rig.transform.localEulerAngles.y, 3);

        // The move model is displaced first so the check can see btn_3 put it back at its start-up
        // position (1,2,3). btn_3 also hides the text panel and swaps the base model for the use
        // model, and btn_1 brings the base model back.
        moveModel.transform.position = new Vector3(9, 9, 9);
        StandInEngine.Click(bar.transform.Find("btn_3").gameObject);
        Assert.False(textPanel.activeSelf);
        Assert.True(v.UseModel.activeSelf);
        Assert.False(v.BaseModel.activeSelf);
        Near(new Vector3(1, 2, 3), moveModel.transform.position);
        StandInEngine.Click(bar.transform.Find("btn_1").gameObject);
        Assert.True(v.BaseModel.activeSelf);
        NoExceptions();
    }
}
