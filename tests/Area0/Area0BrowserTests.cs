/*
 * Checks a browser scene's menu controller, its button-driven page and reveal components, and
 * model viewing by touch drag, zoom buttons, mouse drag and double click. BuildSkinScene puts the
 * ActiveCtr component on a camera tagged MainCamera at z = -10. It also creates CanvasScend with a
 * collider and a clickmove component; the tests read that component's canMove flag as state that
 * other actions set and clear. Group and Shown create and snapshot object groups, so a whole
 * group's active state is compared in one assertion.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area0BrowserTests : Area0Test
{
    Camera cam;
    AssDuZhuangPeiTu_ActiveCtr view;
    GameObject canvas2;

    void BuildSkinScene()
    {
        // Tagging the camera MainCamera makes it what Camera.main returns; cam is captured from
        // inside the setup callback.
        view = Build<AssDuZhuangPeiTu_ActiveCtr>("Main Camera", v => { cam = v.gameObject.AddComponent<Camera>(); v.gameObject.tag = "MainCamera"; });
        cam.transform.position = new Vector3(0, 0, -10);
        canvas2 = Go("CanvasScend");
        canvas2.AddComponent<BoxCollider>();
        Add<AssDuZhuangPeiTu_clickmove>(canvas2);
    }

    /// <summary>
    /// Names objects by prefix plus index, two by default.
    /// </summary>
    static GameObject[] Group(string name, int n = 2) { var g = new GameObject[n]; for (int i = 0; i < n; i++) g[i] = Go(name + i); return g; }
    static bool[] Shown(GameObject[] g) { return Array.ConvertAll(g, x => x.activeSelf); }

    /// <summary>
    /// The second and third buttons switch which group is shown and open CanvasScend, ReturnMenu
    /// undoes that, and then a four-page ButtonCtr and a timed reveal are clicked.
    /// </summary>
    [Fact]
    public void A0_12_MenuItemsButtonsAndSoundRevealsShowTheirGroups()
    {
        BuildSkinScene();
        var main = Build<AssDuZhuangPeiTu_MainCtr>("MainCtr", m =>
        {
            m.canvas2 = canvas2;
            m.obj1 = Group("A"); m.obj2 = Group("B"); m.obj3 = Group("C"); m.obj4 = Group("D");
            m.objcommn = Group("Common"); m.OtherObjNoShow = Group("Other");
            m.objNoShow1 = m.objNoShow3 = m.objNoShow4 = new GameObject[0]; m.objNoShow2 = Group("NoB", 1);
            m.size2 = 320;
        });
        StandInEngine.Step();
        Assert.False(canvas2.activeSelf);
        Assert.Equal(new[] { false, false }, Shown(main.OtherObjNoShow));

        canvas2.transform.position = new Vector3(3, 1, 0);
        // CanvasScend is moved off the origin so the button can be seen putting it back at zero.
        main.m_ButtonTwo();
        Assert.True(canvas2.activeSelf);
        Assert.Equal(Vector3.zero, canvas2.transform.position);
        Assert.False(main.canvasOrigin.activeSelf);
        // The height comes from size2 (320); the width of 226 is set by the controller.
        Assert.Equal(new Vector2(226, 320), main.cebianlan.rectTransform.sizeDelta);
        Assert.Equal(new[] { true, true }, Shown(main.obj2));
        Assert.Equal(new[] { false, false }, Shown(main.obj1));
        Assert.False(main.objNoShow2[0].activeSelf);
        main.m_ButtonThree();
        Assert.Equal(new[] { true, true }, Shown(main.obj3));
        Assert.Equal(new[] { false, false }, Shown(main.obj2));
        // The CanvasScend drag stays locked while a page is open and is released by ReturnMenu.
        Assert.False(canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove);
        main.ReturnMenu();
        Assert.True(canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove);
        Assert.False(canvas2.activeSelf);
        Assert.True(main.canvasOrigin.activeSelf);
        Assert.Equal(new[] { false, false }, Shown(main.objcommn));
        Assert.True(IsIn(main.otherAni, "none"));

        var pick = Build<AssDuZhuangPeiTu_ButtonCtr>("Pick", b => { b.gameObject.AddComponent<Button>(); b.obj = Group("Page", 4); b.mychoice = AssDuZhuangPeiTu_ButtonCtr.Choice.two_2; });
        var reveal = Build<AssDuZhuangPeiTu_Obj_ShowConceal>("Reveal", r =>
        {
            r.gameObject.AddComponent<Button>();
            r.m_ObjShow = Group("Shown"); r.m_ObjShowNot = Group("NotShown");
            r.audio = Go("Voice").AddComponent<AudioSource>(); r.audio.clip = Clip("voice", 1);
            r.m_ButtonClickAgain = true;
        });
        StandInEngine.Step();
        StandInEngine.Click(pick.gameObject);
        // With Choice.two_2, only the fourth of the four pages is expected to show, and
        // deactivating the button hides all of them.
        Assert.Equal(new[] { false, false, false, true }, Shown(pick.obj));
        pick.gameObject.SetActive(false);
        Assert.Equal(new[] { false, false, false, false }, Shown(pick.obj));

        StandInEngine.Click(reveal.gameObject);
        Assert.Equal(new[] { false, false }, Shown(reveal.m_ObjShow));
        Assert.Equal(new[] { false, false }, Shown(reveal.m_ObjShowNot));
        Assert.True(reveal.audio.isPlaying);
        // 1.02 s is just past the 1 passed to Clip for the voice; only then does the shown group
        // appear.
        StandInEngine.Run(1.02f);
        Assert.Equal(new[] { true, true }, Shown(reveal.m_ObjShow));
        // With m_ButtonClickAgain set, a second click is expected to leave the shown group hidden.
        StandInEngine.Click(reveal.gameObject);
        StandInEngine.Run(1.02f);
        Assert.Equal(new[] { false, false }, Shown(reveal.m_ObjShow));
        NoErrors();
    }

    /// <summary>
    /// Covers touch rotation with camera-target panning, zoom buttons, a mouse drag that moves the
    /// model, and a double click that hides and resets it.
    /// </summary>
    [Fact]
    public void A0_12_ModelsTurnDragZoomAndHideOnDoubleClick()
    {
        BuildSkinScene();
        view.Camtg = Go("CamTarget");
        // The model is created inactive so its components are configured before Unity runs their
        // Awake and OnEnable on SetActive(true).
        var model = Go("Model", null, false);
        model.AddComponent<BoxCollider>();
        var tool = model.AddComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>();
        tool.target = model.transform;
        tool.m_MainCamera = Go("ModelCam").AddComponent<Camera>();
        var move = model.AddComponent<AssDuZhuangPeiTu_clickmove>();
        move.is3dModel = true;
        move.canDispear = true;
        model.SetActive(true);
        StandInEngine.Step();
        Assert.False(canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove);
        Assert.Equal(1f, cam.orthographicSize);

        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved });
        StandInEngine.SetAxis("Mouse X", -1);
        // A touch move with Mouse X at -1 over 0.1 s should yaw the model to 25 degrees and move
        // the camera target to x 0.05.
        StandInEngine.Run(0.1f);
        Assert.Equal(25f, model.transform.eulerAngles.y, 2);
        Near(new Vector3(0.05f, 0, 0), view.Camtg.transform.position);
        // After click(), the target is expected to stay put under the same input.
        view.click();
        StandInEngine.Run(0.1f);
        Near(new Vector3(0.05f, 0, 0), view.Camtg.transform.position);
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        // Three MoveBttest calls raise the orthographic size from 1 to 1.06; twenty MoveBttest2
        // calls then bring it to 0.78.
        for (int i = 0; i < 3; i++) view.MoveBttest();
        StandInEngine.Step();
        Assert.Equal(1.06f, cam.orthographicSize, 3);
        for (int i = 0; i < 20; i++) view.MoveBttest2();
        StandInEngine.Step();
        Assert.Equal(0.78f, cam.orthographicSize, 3);

        // CanvasScend is turned off before the mouse drag on the model.
        canvas2.SetActive(false);
        StandInEngine.SetMousePosition(cam.WorldToScreenPoint(model.transform.position));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMousePosition(Input.mousePosition + new Vector3(100, 0, 0));
        StandInEngine.Run(0.04f);
        Assert.False(tool.enabled);
        // With the camera at z = -10, depth 10 reaches the z = 0 plane, so the model is expected
        // to follow the world point under the mouse.
        Assert.Equal(cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)).x, model.transform.position.x, 3);
        Assert.True(model.transform.position.x > 0.1f);
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Step();
        // The rotate tool is off during the drag and back on after release.
        Assert.True(tool.enabled);

        StandInEngine.Click(model);
        // Two clicks 0.3 s apart hide the model, zero its yaw and unlock CanvasScend.
        StandInEngine.Run(0.3f);
        StandInEngine.Click(model);
        Assert.False(model.activeSelf);
        Assert.Equal(0f, model.transform.eulerAngles.y, 2);
        Assert.True(canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove);
        NoErrors();
    }
}
