using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area6LabTests : Area6Scene
{
    static ar_wanyongbiao Multimeter(out GameObject loop)
    {
        loop = Lesson("B(1)", "B(2)", "B(3)", "B(4)", "Main (1)", "Main (2)", "Main (3)", "Main (4)");
        SetStatic(typeof(ar_wanyongbiao), "m_Instance", null);
        var t = ModelDo(loop).transform;
        loop.AddComponent<DraSingleFingerLRUD>();
        var c = loop.AddComponent<ar_wanyongbiao>();
        c.DongSHouShiShiList = Go("List", t, false);
        c.huaKuaiObj = Go("HuaKuai", t);
        c.huaKuaiText = Go("HuaKuaiText", t, false).AddComponent<TextMesh>();
        c.Xian7 = Gos(t, "Xian", 7);
        c.AllHint6 = Gos(t, "Hint", 6);
        var lines = new[] { 0, 1, 2, 3, 5, 6 };
        c.allXianDianji = Enumerable.Range(0, 6).Select(i =>
        {
            var ball = Button("Ball" + i, t).gameObject.AddComponent<ar_xianlandianji>();
            ball.xianlan = c.Xian7[lines[i]];
            return ball;
        }).ToArray();
        c.allXianDianji[4].isSpacisel = true;
        c.allXianDianji[4].xianlan2 = c.Xian7[4];
        c.allXianDianji[4].qitahongxian = new[] { c.Xian7[0], c.Xian7[2], c.Xian7[3] };
        c.field = Text("Field", t);
        c.resultText = Text("Text", Go("Result", t, false).transform);
        c.zhizhen = Go("ZhiZhen", t).transform;
        c.topos = Go("ToPos", t).transform;
        c.topos.position = new Vector3(0, 1, -2);
        loop.SetActive(true);
        StandInEngine.Step();
        return c;
    }

    static float Needle(ar_wanyongbiao c) { return Mathf.DeltaAngle(0, c.zhizhen.localEulerAngles.z); }

    static void Check(ar_wanyongbiao c, string typed, string shown)
    {
        c.field.text = typed;
        c.CheckMark();
        Assert.True(c.resultText.transform.parent.gameObject.activeSelf);
        Assert.Equal(shown, c.resultText.text);
    }

    [Fact]
    public void A6_12_SlideTheRheostatWireTheLeadsAndReadTheVoltage()
    {
        var c = Multimeter(out var loop);
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(ModelDo(loop).activeSelf && c.DongSHouShiShiList.activeSelf && c.huaKuaiText.gameObject.activeSelf);
        Assert.True(loop.transform.Find("SoundManager/B(3)").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { "请输入", "50Ω" }, new[] { c.field.text, c.huaKuaiText.text });
        Assert.Equal(-45f, Needle(c), 3);
        Assert.Contains("首先调节滑动变阻器", Tip(loop));

        StandInEngine.PointerDown(c.huaKuaiObj);
        Swipe(1, 0, 4);
        Assert.Equal(0.1f, c.huaKuaiObj.transform.localPosition.x, 4);
        Assert.Equal("40Ω", c.huaKuaiText.text);
        Swipe(1, 0, 30);
        Assert.Equal(new[] { -0.3f, 0f }, new[] { c.huaKuaiObj.transform.localPosition.x, float.Parse(c.huaKuaiText.text.TrimEnd('Ω')) });
        Swipe(-1, 0, 12);
        Assert.Equal("30Ω", c.huaKuaiText.text);
        Swipe(-1, 0, 20);
        Assert.Equal("50Ω", c.huaKuaiText.text);
        StandInEngine.PointerUp(c.huaKuaiObj);
        Assert.Equal(new[] { true, false, true, true, true, false }, c.AllHint6.Select(h => h.activeSelf).ToArray());
        Assert.Contains("选择万用表的正级", Tip(loop));

        StandInEngine.Click(c.allXianDianji[1].gameObject);
        Assert.False(c.Xian7[1].activeSelf);
        StandInEngine.Click(c.allXianDianji[0].gameObject);
        Assert.True(c.Xian7[0].activeSelf);
        Assert.Equal(new[] { false, true, false, false, false, true }, c.AllHint6.Select(h => h.activeSelf).ToArray());
        StandInEngine.Click(c.allXianDianji[1].gameObject);
        Assert.True(c.Xian7[1].activeSelf && Off(c.AllHint6));
        Assert.Equal(45f, Needle(c), 2);
        StandInEngine.Run(0.6f);
        Assert.True(Vector3.Distance(c.topos.position, CameraRig(loop).position) < 1e-3f);
        Check(c, "15", "读数正确");
        Check(c, "15.7", "读数正确");
        StandInEngine.Run(1.1f);
        Assert.False(c.resultText.transform.parent.gameObject.activeSelf);
        Check(c, "14", "读数错误");

        StandInEngine.PointerDown(c.huaKuaiObj);
        Assert.True(Off(c.Xian7));
        Swipe(1, 0, 8);
        StandInEngine.PointerUp(c.huaKuaiObj);
        Assert.Equal("30Ω", c.huaKuaiText.text);
        StandInEngine.Click(c.allXianDianji[3].gameObject);
        Assert.True(c.allXianDianji[4].canClick);
        StandInEngine.Click(c.allXianDianji[5].gameObject);
        Assert.True(c.Xian7[3].activeSelf && c.Xian7[6].activeSelf);
        Assert.Equal(6 * 3 * 30 * 124 / 1270f - 45, Needle(c), 2);
        NoErrors();
    }

    [Fact]
    public void A6_12_TheShownFiftyOhmsCountsWithoutDraggingAndBadReadingsAreWrong()
    {
        var c = Multimeter(out var loop);
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        StandInEngine.PointerDown(c.huaKuaiObj);
        StandInEngine.PointerUp(c.huaKuaiObj);
        StandInEngine.Click(c.allXianDianji[4].gameObject);
        Assert.True(c.Xian7[5].activeSelf && !c.Xian7[4].activeSelf);
        StandInEngine.Click(c.allXianDianji[5].gameObject);
        Assert.Equal(6 * 3 * 50 * 24 / 1270f - 45, Needle(c), 2);
        Check(c, "2.83", "读数正确");
        Check(c, "abc", "读数错误");
        Check(c, "", "读数错误");

        StandInEngine.Click(MenuButton(loop, 1));
        Assert.False(ModelDo(loop).activeSelf || c.DongSHouShiShiList.activeSelf);
        Assert.Equal(0f, c.huaKuaiObj.transform.localPosition.x);
        StandInEngine.Click(MenuButton(loop, 3));
        Assert.True(Off(c.Xian7) && c.DongSHouShiShiList.activeSelf);
        Assert.Equal(new[] { "请输入", "50Ω" }, new[] { c.field.text, c.huaKuaiText.text });
        Assert.Equal(0.2f, c.huaKuaiObj.transform.localPosition.x);
        NoErrors();
    }
}
