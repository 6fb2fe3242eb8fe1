/*
 * Two lesson components, built by Lesson<T>, are driven through StandInEngine clicks, slider
 * changes, swipes and Steps, and each assertion reads back animator states, active flags, rect
 * pivots, sizes and image alphas. Lesson<T> creates the scene inactive, fills the public fields by
 * reflection and only then activates it, so the component's start-up code sees a complete scene.
 * Dispose runs after every test and resets static control flags, so state left by one lesson does
 * not carry into the next test. The third test drives a separate zoom component with two-finger
 * touches and reads the main camera.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Wedge-film interference and Newton's rings: one lesson shell with four tiles, lens sliders, a light
// toggle and application tiles; and the early pinch-to-zoom rings page.
public class Area5OpticsTests : SceneTest, IDisposable
{
    /// <summary>
    /// xUnit disposes each test-class instance after its test, so these static flags go back to the
    /// same values whichever test ran last: control off for both lessons, and LookObjHelper allowed
    /// to act.
    /// </summary>
    public void Dispose()
    {
        ar_PiJianGanShe_v1_s1_c1_2017_8_31.SetCanCtrl(false);
        ar_niudunhuan_v1_s1_c1_2017_8_31.SetCanCtrl(false);
        LookObjHelper.SetCanDo(true);
    }

    /// <summary>
    /// Only layer 0 is checked, so a state name playing on another layer would not count.
    /// </summary>
    static bool IsIn(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    // The lesson object (its Animator and the lesson component) with the tiles under the 3D parent, the
    // 2D views with their back buttons, the lens images, the application tiles with their "JingPian" lens
    // and the two backgrounds; both lessons name these fields alike.
    static T Lesson<T>(int apps, float width, float height) where T : BaseFingerHelper
    {
        // The object starts inactive, so the component added below does not start until
        // SetActive(true) near the end, after every field is in place.
        var go = Go("Lesson", null, false);
        go.AddComponent<Animator>();
        var c = go.AddComponent<T>();
        // GetField with no binding flags finds public instance fields only; a misspelled field
        // name returns null, and SetValue then throws instead of leaving the field silently unset.
        void Set(string field, object value) { typeof(T).GetField(field).SetValue(c, value); }
        var tiles = Go("3DBtn");
        Set("m_3DBtnPatent", tiles);
        // The four tiles are children of the 3D parent, so hiding that parent hides every tile
        // with it.
        Set("m_4KuaiBtn", Enumerable.Range(0, 4).Select(i => Button("Kuai" + i, tiles.transform).gameObject).ToArray());
        // Three views start inactive, and each gets its own Back button, so m_Back[i] closes
        // m_2DShow[i]; tile 3 opens view 2, so tiles and views are not matched one to one.
        var views = Enumerable.Range(0, 3).Select(i => Go("2D" + i, null, false)).ToArray();
        Set("m_2DShow", views);
        Set("m_Back", views.Select(v => Button("Back", v.transform)).ToArray());
        // The close button lives under its own layer object, and the tests read that parent back
        // as the layer that is hidden and shown.
        Set("m_CloseBtn", Go("Close", Go("CloseLayer").transform));
        Set("m_MoveCamera", Go("MoveCamera", null, false));
        // Background 0 starts active and background 1 inactive; the light toggle swaps them.
        Set("m_Bg", new[] { Go("BgFlash"), Go("BgPlain", null, false) });
        var light = Button("CloseLight", null);
        // The toggle needs an Image so the tests can read which sprite it shows.
        light.gameObject.AddComponent<Image>();
        Set("m_CloseLight", light);
        // The rings image takes the size passed in and a centred pivot; the expected sizes and
        // pivots in each test start from these values, for example 600x400 growing to 1100x400.
        var rings = Go("Rings").AddComponent<Image>();
        rings.rectTransform.sizeDelta = new Vector2(width, height);
        rings.rectTransform.pivot = new Vector2(0.5f, 0.5f);
        Set("m_MainNiuDunHuan", rings);
        // The button count and the tile count come from the same number, so button i selects tile
        // i; each tile also holds a JingPian child Image whose alpha is checked separately.
        Set("m_YingYong5Btn", Enumerable.Range(0, apps).Select(i => Button("App" + i, null)).ToArray());
        Set("m_YingYong5BianSe", Enumerable.Range(0, apps).Select(i =>
        {
            var tile = Go("Tile" + i).AddComponent<Image>();
            Go("JingPian", tile.transform).AddComponent<Image>();
            return tile;
        }).ToArray());
        Area5LessonTests.Auto(c);
        go.SetActive(true);
        // One Step lets the start-up code run before the tests make their first assertions.
        StandInEngine.Step();
        return c;
    }

    /// <summary>
    /// A tolerance of 1e-3 absorbs float rounding in angles and alphas, and the message shows both
    /// numbers when it fails.
    /// </summary>
    static void Near(float expected, float actual) { Assert.True(Math.Abs(expected - actual) < 1e-3f, expected + " != " + actual); }

    [Fact]
    public void A5_04_WedgeFilmTilesSlidersLightAndApplications()
    {
        // Three application tiles and a 600x400 rings image; the left lens starts tilted at 10
        // degrees.
        var c = Lesson<ar_PiJianGanShe_v1_s1_c1_2017_8_31>(3, 600, 400);
        var main = c.GetComponent<Animator>();
        var layer = c.m_CloseBtn.transform.parent.gameObject;
        Assert.True(IsIn(main, "PiJianGanShe_BtnShow"));
        Assert.True(IsIn(c.m_MainCtrlAnimator, "CameraAnimator001"));
        Near(10, c.m_ZuoJingPian.rectTransform.localEulerAngles.z);
        // After 1.2 seconds the main control animator has been switched off.
        StandInEngine.Run(1.2f);
        Assert.False(c.m_MainCtrlAnimator.enabled);

        // Tile 0 enters the demo state, hides the tiles, close layer, title and control camera,
        // and shows the camera mover.
        StandInEngine.Click(c.m_4KuaiBtn[0]);
        Assert.True(IsIn(main, "PiJianGanShe_YanShi"));
        Assert.False(c.m_3DBtnPatent.activeSelf || layer.activeSelf || c.m_BiaoTi.activeSelf || c.m_CtrCamera.activeSelf);
        Assert.True(c.m_MoveCamera.activeSelf);

        // A right-slider value of 0.6 puts the rings pivot at x 0.3 and the right lens pivot y at
        // 0.5 - 0.72 = -0.22.
        c.m_Right.value = 0.6f;
        Assert.Equal(new Vector2(0.3f, 0.5f), c.m_MainNiuDunHuan.rectTransform.pivot);
        Near(0.5f - 0.72f, c.m_YouJingPian.rectTransform.pivot.y);
        // A left-slider value of 0.5 widens the rings from 600 to 1100 while the height stays 400,
        // and the left lens angle becomes 5 + sin 5°, about 5.087 degrees.
        c.m_Left.value = 0.5f;
        Assert.Equal(new Vector2(1100, 400), c.m_MainNiuDunHuan.rectTransform.sizeDelta);
        Near(Mathf.Sin(5 * Mathf.Deg2Rad) + 5, c.m_ZuoJingPian.rectTransform.localEulerAngles.z);

        // The demo back button restores every object hidden on entry and re-enables the main
        // control animator.
        StandInEngine.Click(c.m_YanShiBack.gameObject);
        Assert.True(c.m_3DBtnPatent.activeSelf && layer.activeSelf && c.m_BiaoTi.activeSelf && c.m_CtrCamera.activeSelf);
        Assert.False(c.m_MoveCamera.activeSelf);
        Assert.True(IsIn(main, "PiJianGanShe_BtnShow"));
        Assert.True(c.m_MainCtrlAnimator.enabled);

        StandInEngine.Click(c.m_4KuaiBtn[3]);
        Assert.True(c.m_2DShow[2].activeSelf);
        // Picking application 1 leaves only tile 1 fully opaque; the other tiles drop to 0.2 alpha
        // and their lens images to 0.4.
        StandInEngine.Click(c.m_YingYong5Btn[1].gameObject);
        Assert.True(IsIn(c.m_YingYongMainAnimator, "PiJian_2"));
        Assert.Equal(new[] { 0.2f, 1f, 0.2f }, Array.ConvertAll(c.m_YingYong5BianSe, t => t.color.a));
        Assert.Equal(0.4f, c.m_YingYong5BianSe[0].transform.Find("JingPian").GetComponent<Image>().color.a);
        StandInEngine.Click(c.m_Back[2].gameObject);
        Assert.False(c.m_2DShow[2].activeSelf);
        Assert.True(c.m_3DBtnPatent.activeSelf);
        Assert.True(IsIn(c.m_YingYongMainAnimator, "PiJianGanShe_YingYong"));

        // Each click flips both the toggle sprite and the two backgrounds, so two clicks return to
        // the open sprite with background 0 showing.
        StandInEngine.Click(c.m_CloseLight.gameObject);
        Assert.Same(c.m_Close, c.m_CloseLight.GetComponent<Image>().sprite);
        Assert.False(c.m_Bg[0].activeSelf);
        Assert.True(c.m_Bg[1].activeSelf);
        StandInEngine.Click(c.m_CloseLight.gameObject);
        Assert.Same(c.m_Open, c.m_CloseLight.GetComponent<Image>().sprite);
        Assert.True(c.m_Bg[0].activeSelf);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_13_NewtonRingsTilesSlidersSwipesAndApplications()
    {
        // Five applications and a square 500x500 rings image.
        var c = Lesson<ar_niudunhuan_v1_s1_c1_2017_8_31>(5, 500, 500);
        var main = c.GetComponent<Animator>();
        // The swipe step is set to 0.05, so each accepted swipe moves the rings pivot by 0.05 from
        // the centre 0.5.
        c.m_NiuDunHuanFuDu = 0.05f;
        // The effect and the two music children are added after start-up; the tests later check
        // that the effect follows the demo view and that music child 0 is off after leaving the
        // applications view.
        c.m_JingPianEff = new[] { Go("Eff") };
        for (int i = 0; i < 2; i++) Go("Music" + i, c.m_AllMusic.transform);
        Assert.True(IsIn(main, "NiuDunHuan_3DBtnShow"));

        StandInEngine.Click(c.m_4KuaiBtn[0]);
        Assert.True(IsIn(main, "NiuDunHuan_YanShi"));
        Assert.True(c.m_MoveCamera.activeSelf);
        Assert.True(c.m_JingPianEff[0].activeSelf);

        // The right slider drives two alphas that add up to 1: 0.3 on one image and 0.7 on the
        // other.
        c.m_Right.value = 0.3f;
        Near(0.3f, c.m_Zhe.color.a);
        Near(0.7f, c.m_ZheShow.color.a);
        // A left-slider value of 0.2 grows the rings from 500x500 to 800x800.
        c.m_Left.value = 0.2f;
        Assert.Equal(new Vector2(800, 800), c.m_MainNiuDunHuan.rectTransform.sizeDelta);

        // Before NiuDunHuanImageStart is called, a swipe leaves the pivot centred; after the call,
        // Mouse X of -1 moves pivot x from 0.5 to 0.55, and Mouse Y of 1 moves pivot y to 0.45.
        Area5ViewerTests.Swipe(-1, 0.2f);
        Assert.Equal(new Vector2(0.5f, 0.5f), c.m_MainNiuDunHuan.rectTransform.pivot);
        c.NiuDunHuanImageStart();
        Area5ViewerTests.Swipe(-1, 0.2f);
        Near(0.55f, c.m_MainNiuDunHuan.rectTransform.pivot.x);
        Area5ViewerTests.Swipe(0.1f, 1);
        Near(0.45f, c.m_MainNiuDunHuan.rectTransform.pivot.y);
        // A swipe down and then a swipe right undo the two moves, bringing the pivot back to 0.5,
        // 0.5.
        Area5ViewerTests.Swipe(0.1f, -1);
        Area5ViewerTests.Swipe(1, 0);
        Assert.Equal(new Vector2(0.5f, 0.5f), c.m_MainNiuDunHuan.rectTransform.pivot);
        // While the adjust control is held down, a swipe leaves the pivot alone; after it is
        // released, the same swipe moves it to 0.55.
        StandInEngine.PointerDown(c.m_TiaoJie.gameObject);
        Area5ViewerTests.Swipe(-1, 0);
        Near(0.5f, c.m_MainNiuDunHuan.rectTransform.pivot.x);
        StandInEngine.PointerUp(c.m_TiaoJie.gameObject);
        Area5ViewerTests.Swipe(-1, 0);
        Near(0.55f, c.m_MainNiuDunHuan.rectTransform.pivot.x);
        // Once the demo is left, swipes stop moving the pivot, so x stays at 0.55.
        StandInEngine.Click(c.m_YanShiBack.gameObject);
        Assert.True(c.m_3DBtnPatent.activeSelf);
        Area5ViewerTests.Swipe(-1, 0);
        Near(0.55f, c.m_MainNiuDunHuan.rectTransform.pivot.x);

        StandInEngine.Click(c.m_4KuaiBtn[2]);
        Assert.True(IsIn(main, "NiuDunHuan_FenXi"));
        Assert.True(c.m_2DShow[1].activeSelf);
        Assert.False(c.m_JingPianEff[0].activeSelf);
        // Buttons 0 and 1 both lead to the same animator state; each click makes its own tile
        // opaque, and tile 0 falls back to 0.2 once others are chosen.
        var names = new[] { "YingYong_Do002", "YingYong_Do002", "YingYong_Do003", "YingYong_Do004", "YingYong_Do005" };
        for (int i = 0; i < 5; i++)
        {
            StandInEngine.Click(c.m_YingYong5Btn[i].gameObject);
            Assert.True(IsIn(c.m_YingYongMainAnimator, names[i]));
            Assert.Equal(1f, c.m_YingYong5BianSe[i].color.a);
        }
        Assert.Equal(0.2f, c.m_YingYong5BianSe[0].color.a);

        // Back from view 1 returns to the 3D tile state and the applications idle state, and turns
        // music child 0 off.
        StandInEngine.Click(c.m_Back[1].gameObject);
        Assert.False(c.m_2DShow[1].activeSelf);
        Assert.True(c.m_BiaoTi.activeSelf && c.m_3DBtnPatent.activeSelf);
        Assert.True(IsIn(main, "NiuDunHuan_3DBtnShow"));
        Assert.True(IsIn(c.m_YingYongMainAnimator, "YingYong002"));
        Assert.False(c.m_AllMusic.transform.GetChild(0).gameObject.activeSelf);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_14_PinchZoomsTheCameraBetweenItsLimits()
    {
        // The MainCamera tag lets the zoom component find this camera as the main camera.
        var cam = Go("Main Camera");
        cam.tag = "MainCamera";
        var camera = cam.AddComponent<Camera>();
        var zoom = Go("NiuDunHuan").AddComponent<ar_niudunhuan_v1_2017_8_15>();
        StandInEngine.Step();
        // After the first Step the field of view reads 1.
        Assert.Equal(1f, camera.fieldOfView);

        // A 100-pixel pinch leaves size at 1; the next pinch at 90 pixels, 10 pixels closer,
        // raises it to 1.03.
        Area5ViewerTests.Pinch(100);
        Assert.Equal(1f, zoom.size);
        Area5ViewerTests.Pinch(90);
        Near(1.03f, zoom.size);
        // The camera picks up the new size on the following Step.
        StandInEngine.Step();
        Near(1.03f, camera.fieldOfView);
        Area5ViewerTests.Pinch(100);
        Near(1.03f, zoom.size);

        // Fifty pinches with gaps from 80 down to 31 push size to 2.02, and fifty with gaps from
        // 40 up to 89 bring it down to 1.3; with no touches the camera keeps 1.3.
        for (int i = 0; i < 50; i++) Area5ViewerTests.Pinch(80 - i);
        Near(2.02f, zoom.size);
        for (int i = 0; i < 50; i++) Area5ViewerTests.Pinch(40 + i);
        Near(1.3f, zoom.size);
        StandInEngine.SetTouches();
        StandInEngine.Step();
        Near(1.3f, camera.fieldOfView);
    }
}
