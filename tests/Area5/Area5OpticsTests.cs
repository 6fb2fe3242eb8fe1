using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Wedge-film interference and Newton's rings: one lesson shell with four tiles, lens sliders, a light
// toggle and application tiles; and the early pinch-to-zoom rings page.
public class Area5OpticsTests : SceneTest, IDisposable
{
    public void Dispose()
    {
        ar_PiJianGanShe_v1_s1_c1_2017_8_31.SetCanCtrl(false);
        ar_niudunhuan_v1_s1_c1_2017_8_31.SetCanCtrl(false);
        LookObjHelper.SetCanDo(true);
    }

    static bool IsIn(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    sealed class Shell
    {
        public GameObject Root, Tiles, Title, CloseLayer, CtrCamera, MoveCamera, Music;
        public GameObject[] Kuai, Show2D, Bg;
        public Button[] Back, YingYong;
        public Image[] Tile;
        public Button YanShiBack, CloseLight;
        public Scrollbar Right, Left;
        public Image Rings, TiaoJie, TiaoJieJuLi, Zuo, You, Zhe, ZheShow;
        public Animator Main, Camera, App;
        public Sprite Open, Close;
    }

    // The objects both lesson scenes hold; the lesson component is added by the caller and gets them
    // through its public fields.
    static Shell Objects(int apps)
    {
        var s = new Shell();
        s.Root = Go("Lesson", null, false);
        s.Main = s.Root.AddComponent<Animator>();
        var ui = Go("Canvas");
        s.Tiles = Go("3DBtn");
        s.Kuai = new GameObject[4];
        for (int i = 0; i < 4; i++) s.Kuai[i] = Button("Kuai" + i, s.Tiles.transform).gameObject;
        s.CloseLayer = Go("CloseLayer", ui.transform);
        Button("Close", s.CloseLayer.transform);
        s.Back = new Button[3];
        s.Show2D = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            s.Show2D[i] = Go("2D" + i, ui.transform, false);
            s.Back[i] = Button("Back", s.Show2D[i].transform);
        }
        s.CtrCamera = Go("CameraFinger");
        s.MoveCamera = Go("MoveCamera", null, false);
        s.Camera = Go("CameraAnimator").AddComponent<Animator>();
        s.CloseLight = Button("CloseLight", ui.transform);
        s.CloseLight.gameObject.AddComponent<Image>();
        s.Open = new Sprite { name = "open" };
        s.Close = new Sprite { name = "close" };
        s.Bg = new[] { Go("BgFlash"), Go("BgPlain", null, false) };
        s.Right = Go("Right", ui.transform).AddComponent<Scrollbar>();
        s.Left = Go("Left", ui.transform).AddComponent<Scrollbar>();
        s.Zhe = Go("Zhe", ui.transform).AddComponent<Image>();
        s.ZheShow = Go("ZheShow", ui.transform).AddComponent<Image>();
        s.YanShiBack = Button("YanShiBack", ui.transform);
        s.Rings = Go("Rings", ui.transform).AddComponent<Image>();
        s.Rings.rectTransform.sizeDelta = new Vector2(600, 400);
        s.Rings.rectTransform.pivot = new Vector2(0.5f, 0.5f);
        s.TiaoJie = Go("TiaoJie", ui.transform).AddComponent<Image>();
        s.TiaoJieJuLi = Go("TiaoJieJuLi", ui.transform).AddComponent<Image>();
        s.Zuo = Go("Zuo", ui.transform).AddComponent<Image>();
        s.You = Go("You", ui.transform).AddComponent<Image>();
        s.You.rectTransform.pivot = new Vector2(0.5f, 0.5f);
        s.YingYong = new Button[apps];
        s.Tile = new Image[apps];
        for (int i = 0; i < apps; i++)
        {
            s.YingYong[i] = Button("App" + i, ui.transform);
            s.Tile[i] = Go("Tile" + i, ui.transform).AddComponent<Image>();
            Go("JingPian", s.Tile[i].transform).AddComponent<Image>();
        }
        s.App = Go("AppAnimator").AddComponent<Animator>();
        s.Title = Go("Title", ui.transform);
        s.Music = Go("Music");
        for (int i = 0; i < 2; i++) Go("Music" + i, s.Music.transform);
        return s;
    }

    static ar_PiJianGanShe_v1_s1_c1_2017_8_31 PiJian(Shell s)
    {
        var c = s.Root.AddComponent<ar_PiJianGanShe_v1_s1_c1_2017_8_31>();
        c.m_4KuaiBtn = s.Kuai; c.m_3DBtnPatent = s.Tiles; c.m_CloseBtn = s.CloseLayer.transform.GetChild(0).gameObject;
        c.m_Back = s.Back; c.m_2DShow = s.Show2D; c.m_CtrCamera = s.CtrCamera; c.m_MainCtrlAnimator = s.Camera;
        c.m_CloseLight = s.CloseLight; c.m_Open = s.Open; c.m_Close = s.Close; c.m_Bg = s.Bg;
        c.m_Right = s.Right; c.m_Left = s.Left; c.m_Zhe = s.Zhe; c.m_ZheShow = s.ZheShow; c.m_YanShiBack = s.YanShiBack;
        c.m_MoveCamera = s.MoveCamera; c.m_MainNiuDunHuan = s.Rings; c.m_TiaoJie = s.TiaoJie; c.m_TiaoJieJuLi = s.TiaoJieJuLi;
        c.m_ZuoJingPian = s.Zuo; c.m_YouJingPian = s.You; c.m_YingYong5Btn = s.YingYong; c.m_YingYong5BianSe = s.Tile;
        c.m_YingYongMainAnimator = s.App; c.m_BiaoTi = s.Title;
        s.Root.SetActive(true);
        return c;
    }

    static ar_niudunhuan_v1_s1_c1_2017_8_31 Rings(Shell s)
    {
        var c = s.Root.AddComponent<ar_niudunhuan_v1_s1_c1_2017_8_31>();
        c.m_4KuaiBtn = s.Kuai; c.m_3DBtnPatent = s.Tiles; c.m_CloseBtn = s.CloseLayer.transform.GetChild(0).gameObject;
        c.m_Back = s.Back; c.m_2DShow = s.Show2D; c.m_CtrCamera = s.CtrCamera; c.m_MainCtrlAnimator = s.Camera;
        c.m_CloseLight = s.CloseLight; c.m_Open = s.Open; c.m_Close = s.Close; c.m_Bg = s.Bg;
        c.m_Right = s.Right; c.m_Left = s.Left; c.m_Zhe = s.Zhe; c.m_ZheShow = s.ZheShow; c.m_YanShiBack = s.YanShiBack;
        c.m_MoveCamera = s.MoveCamera; c.m_MainNiuDunHuan = s.Rings; c.m_TiaoJie = s.TiaoJie; c.m_TiaoJieJuLi = s.TiaoJieJuLi;
        c.m_JingPianEff = new[] { Go("Eff") };
        c.m_NiuDunHuanFuDu = 0.05f;
        c.m_YingYong5Btn = s.YingYong; c.m_YingYong5BianSe = s.Tile; c.m_YingYongMainAnimator = s.App;
        c.m_BiaoTi = s.Title; c.m_AllMusic = s.Music;
        s.Root.SetActive(true);
        return c;
    }

    static void Near(float expected, float actual) { Assert.True(Math.Abs(expected - actual) < 1e-3f, expected + " != " + actual); }

    [Fact]
    public void A5_04_WedgeFilmTilesSlidersLightAndApplications()
    {
        var s = Objects(3);
        PiJian(s);
        StandInEngine.Step();
        Assert.True(IsIn(s.Main, "PiJianGanShe_BtnShow"));
        Assert.True(IsIn(s.Camera, "CameraAnimator001"));
        Near(10, s.Zuo.rectTransform.localEulerAngles.z);
        StandInEngine.Run(1.2f);
        Assert.False(s.Camera.enabled);

        StandInEngine.Click(s.Kuai[0]);
        Assert.True(IsIn(s.Main, "PiJianGanShe_YanShi"));
        Assert.False(s.Tiles.activeSelf || s.CloseLayer.activeSelf || s.Title.activeSelf || s.CtrCamera.activeSelf);
        Assert.True(s.MoveCamera.activeSelf);

        s.Right.value = 0.6f;
        Assert.Equal(new Vector2(0.3f, 0.5f), s.Rings.rectTransform.pivot);
        Near(0.5f - 0.72f, s.You.rectTransform.pivot.y);
        s.Left.value = 0.5f;
        Assert.Equal(new Vector2(1100, 400), s.Rings.rectTransform.sizeDelta);
        Near(Mathf.Sin(5 * Mathf.Deg2Rad) + 5, s.Zuo.rectTransform.localEulerAngles.z);

        StandInEngine.Click(s.YanShiBack.gameObject);
        Assert.True(s.Tiles.activeSelf && s.CloseLayer.activeSelf && s.Title.activeSelf && s.CtrCamera.activeSelf);
        Assert.False(s.MoveCamera.activeSelf);
        Assert.True(IsIn(s.Main, "PiJianGanShe_BtnShow"));
        Assert.True(s.Camera.enabled);

        StandInEngine.Click(s.Kuai[3]);
        Assert.True(s.Show2D[2].activeSelf);
        StandInEngine.Click(s.YingYong[1].gameObject);
        Assert.True(IsIn(s.App, "PiJian_2"));
        Assert.Equal(new[] { 0.2f, 1f, 0.2f }, Array.ConvertAll(s.Tile, t => t.color.a));
        Assert.Equal(0.4f, s.Tile[0].transform.Find("JingPian").GetComponent<Image>().color.a);
        StandInEngine.Click(s.Back[2].gameObject);
        Assert.False(s.Show2D[2].activeSelf);
        Assert.True(s.Tiles.activeSelf);
        Assert.True(IsIn(s.App, "PiJianGanShe_YingYong"));

        StandInEngine.Click(s.CloseLight.gameObject);
        Assert.Same(s.Close, s.CloseLight.GetComponent<Image>().sprite);
        Assert.False(s.Bg[0].activeSelf);
        Assert.True(s.Bg[1].activeSelf);
        StandInEngine.Click(s.CloseLight.gameObject);
        Assert.Same(s.Open, s.CloseLight.GetComponent<Image>().sprite);
        Assert.True(s.Bg[0].activeSelf);
        Area5LessonTests.NoErrors();
    }

    static void Swipe(float x, float y)
    {
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(100, 100) });
        StandInEngine.SetAxis("Mouse X", x);
        StandInEngine.SetAxis("Mouse Y", y);
        StandInEngine.Step();
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
    }

    [Fact]
    public void A5_13_NewtonRingsTilesSlidersSwipesAndApplications()
    {
        var s = Objects(5);
        s.Rings.rectTransform.sizeDelta = new Vector2(500, 500);
        var c = Rings(s);
        StandInEngine.Step();
        Assert.True(IsIn(s.Main, "NiuDunHuan_3DBtnShow"));

        StandInEngine.Click(s.Kuai[0]);
        Assert.True(IsIn(s.Main, "NiuDunHuan_YanShi"));
        Assert.True(s.MoveCamera.activeSelf);
        Assert.True(c.m_JingPianEff[0].activeSelf);

        s.Right.value = 0.3f;
        Near(0.3f, s.Zhe.color.a);
        Near(0.7f, s.ZheShow.color.a);
        s.Left.value = 0.2f;
        Assert.Equal(new Vector2(800, 800), s.Rings.rectTransform.sizeDelta);

        Swipe(-1, 0.2f);
        Assert.Equal(new Vector2(0.5f, 0.5f), s.Rings.rectTransform.pivot);
        c.NiuDunHuanImageStart();
        Swipe(-1, 0.2f);
        Near(0.55f, s.Rings.rectTransform.pivot.x);
        Swipe(0.1f, 1);
        Near(0.45f, s.Rings.rectTransform.pivot.y);
        Swipe(0.1f, -1);
        Swipe(1, 0);
        Assert.Equal(new Vector2(0.5f, 0.5f), s.Rings.rectTransform.pivot);
        StandInEngine.PointerDown(s.TiaoJie.gameObject);
        Swipe(-1, 0);
        Near(0.5f, s.Rings.rectTransform.pivot.x);
        StandInEngine.PointerUp(s.TiaoJie.gameObject);
        Swipe(-1, 0);
        Near(0.55f, s.Rings.rectTransform.pivot.x);
        StandInEngine.Click(s.YanShiBack.gameObject);
        Assert.True(s.Tiles.activeSelf);
        Swipe(-1, 0);
        Near(0.55f, s.Rings.rectTransform.pivot.x);

        StandInEngine.Click(s.Kuai[2]);
        Assert.True(IsIn(s.Main, "NiuDunHuan_FenXi"));
        Assert.True(s.Show2D[1].activeSelf);
        Assert.False(c.m_JingPianEff[0].activeSelf);
        var names = new[] { "YingYong_Do002", "YingYong_Do002", "YingYong_Do003", "YingYong_Do004", "YingYong_Do005" };
        for (int i = 0; i < 5; i++)
        {
            StandInEngine.Click(s.YingYong[i].gameObject);
            Assert.True(IsIn(s.App, names[i]));
            Assert.Equal(1f, s.Tile[i].color.a);
        }
        Assert.Equal(0.2f, s.Tile[0].color.a);

        StandInEngine.Click(s.Back[1].gameObject);
        Assert.False(s.Show2D[1].activeSelf);
        Assert.True(s.Title.activeSelf && s.Tiles.activeSelf);
        Assert.True(IsIn(s.Main, "NiuDunHuan_3DBtnShow"));
        Assert.True(IsIn(s.App, "YingYong002"));
        Assert.False(s.Music.transform.GetChild(0).gameObject.activeSelf);
        Area5LessonTests.NoErrors();
    }

    static void Pinch(float gap)
    {
        StandInEngine.SetTouches(
            new Touch { fingerId = 0, phase = TouchPhase.Moved, position = new Vector2(200 - gap / 2, 100) },
            new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(200 + gap / 2, 100) });
        StandInEngine.Step();
    }

    [Fact]
    public void A5_14_PinchZoomsTheCameraBetweenItsLimits()
    {
        var cam = Go("Main Camera");
        cam.tag = "MainCamera";
        var camera = cam.AddComponent<Camera>();
        var zoom = Go("NiuDunHuan").AddComponent<ar_niudunhuan_v1_2017_8_15>();
        StandInEngine.Step();
        Assert.Equal(1f, camera.fieldOfView);

        Pinch(100);
        Assert.Equal(1f, zoom.size);
        Pinch(90);
        Near(1.03f, zoom.size);
        StandInEngine.Step();
        Near(1.03f, camera.fieldOfView);
        Pinch(100);
        Near(1.03f, zoom.size);

        for (int i = 0; i < 50; i++) Pinch(80 - i);
        Near(2.02f, zoom.size);
        for (int i = 0; i < 50; i++) Pinch(40 + i);
        Near(1.3f, zoom.size);
        StandInEngine.SetTouches();
        StandInEngine.Step();
        Near(1.3f, camera.fieldOfView);
    }
}
