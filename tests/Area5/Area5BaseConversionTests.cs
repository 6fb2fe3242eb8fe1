/*
 * Builds the number-base converter in code and drives it by clicks and timed frames, checking the
 * four result slots, the steps-panel rows and the tip shown for bad input. Scene activates the
 * converter only after every field is set and then steps one frame. Convert and Target then wait
 * fixed times, because the slots and the panel fill over several frames. Toggle index i means the
 * same base in both groups: 0 binary, 1 octal, 2 decimal, 3 hex, as the B, O, D and H suffixes in
 * the results show; the result slots follow the same order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Number-base conversion: input-base toggles, the input, the convert button, four result slots and the
// worked-steps panel opened by the target-base toggles.
public class Area5BaseConversionTests : SceneTest
{
    static ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 Scene()
    {
        var canvas = Go("Canvas");
        var go = Go("JinZhi", null, false);
        var c = go.AddComponent<ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11>();
        c.m_Input = Text("Input", canvas.transform);
        c.m_Ding1 = new Sprite { name = "ding1" };
        c.m_Ding2 = new Sprite { name = "ding2" };
        c.m_Ce1 = new Sprite { name = "ce1" };
        c.m_Ce2 = new Sprite { name = "ce2" };
        // Four toggles in one ToggleGroup, with only index on switched on. Ding starts on decimal
        // input and cannot be switched off; Ce starts with none on and can be.
        GameObject Toggles(string name, bool switchOff, int on)
        {
            var parent = Go(name, canvas.transform);
            var group = parent.AddComponent<ToggleGroup>();
            group.allowSwitchOff = switchOff;
            for (int i = 0; i < 4; i++)
            {
                var t = Go("T" + i, parent.transform).AddComponent<Toggle>();
                t.gameObject.AddComponent<Image>();
                t.group = group;
                t.isOn = i == on;
            }
            return parent;
        }
        c.m_DingToggle = Toggles("Ding", false, 2);
        c.m_CeToggle = Toggles("Ce", true, -1);
        c.m_Show = new Text[4];
        for (int i = 0; i < 4; i++) c.m_Show[i] = Text("Show" + i, canvas.transform);
        c.m_ShiJi = Text("ShiJi", canvas.transform);
        c.m_Back = Go("Back", canvas.transform);
        c.m_GuoChengTu = Go("GuoCheng", canvas.transform, false);
        Button("Close", c.m_GuoChengTu.transform);
        // Each row template is hidden, so Rows counts only the active rows next to it.
        c.m_ZhengShu = Text("Row", Go("ZhengRows", c.m_GuoChengTu.transform).transform);
        c.m_ZhengShu.gameObject.SetActive(false);
        c.m_XiaoShu = Text("Row", Go("XiaoRows", c.m_GuoChengTu.transform).transform);
        c.m_XiaoShu.gameObject.SetActive(false);
        c.m_GuoChengTitle = Text("Title", c.m_GuoChengTu.transform);
        c.m_GuoChengJieGuo = Text("JieGuo", c.m_GuoChengTu.transform);
        c.m_ZhuanHua = Button("ZhuanHua", canvas.transform);
        c.m_AllResultObj = new[] { Go("R0", canvas.transform), Go("R1", canvas.transform), Go("R2", canvas.transform) };
        c.GameObject = new[] { Go("XiaoShuPart", c.m_GuoChengTu.transform) };
        c.m_TiShi = Go("TiShi", canvas.transform, false);
        go.SetActive(true);
        StandInEngine.Step();
        return c;
    }

    static string[] Shows(ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 c) { return c.m_Show.Select(t => t.text).ToArray(); }

    /// <summary>
    /// Reads the active children of the template's parent in child order, which skips the hidden
    /// template itself.
    /// </summary>
    static string[] Rows(Text template)
    {
        return template.transform.parent.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Text>().text).ToArray();
    }

    static void Convert(ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 c, string input)
    {
        c.m_Input.text = input;
        StandInEngine.Click(c.m_ZhuanHua.gameObject);
        // 1.6 s lets all four slots fill. One frame after the click, only Show[0] is set.
        StandInEngine.Run(1.6f);
    }

    static void Target(ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 c, int i)
    {
        StandInEngine.Click(c.m_CeToggle.transform.GetChild(i).gameObject);
        // Waits 8 s after choosing a target base before the steps panel is read.
        StandInEngine.Run(8f);
    }

    static void Base(ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 c, int i) { StandInEngine.Click(c.m_DingToggle.transform.GetChild(i).gameObject); }

    [Fact]
    public void A5_10_DecimalConvertsToEveryBaseWithDivisionSteps()
    {
        var c = Scene();
        // Choosing a target before any conversion opens no panel.
        Target(c, 1);
        Assert.False(c.m_GuoChengTu.activeSelf);

        c.m_Input.text = "12.375";
        StandInEngine.Click(c.m_ZhuanHua.gameObject);
        Assert.Equal("12.375", c.m_ShiJi.text);
        StandInEngine.Step();
        // 12 = 8 + 4 gives 1100, and 0.375 = 0.25 + 0.125 gives .011. Likewise 12 = 1×8 + 4 = C,
        // 0.375×8 = 3 and 0.375×16 = 6 give octal 14.3 and hex C.6.
        Assert.Equal("1100.011", c.m_Show[0].text);
        Assert.Equal("", c.m_Show[3].text);
        StandInEngine.Run(1.6f);
        Assert.Equal(new[] { "1100.011", "14.3", "12.375", "C.6" }, Shows(c));

        // A decimal target with decimal input opens no panel; the binary target does.
        Target(c, 2);
        Assert.False(c.m_GuoChengTu.activeSelf);
        Target(c, 0);
        Assert.True(c.m_GuoChengTu.activeSelf);
        Assert.False(c.m_Back.activeSelf);
        Assert.Equal("12.375 D =1100.011 B", c.m_GuoChengJieGuo.text);
        // Integer rows divide by 2 and fraction rows multiply by 2, with the digit after the dots.
        // Read bottom-up and top-down respectively, these give 1100 and .011.
        Assert.Equal(new[] { "12÷2=6......0", "6÷2=3......0", "3÷2=1......1", "1÷2=0......1" }, Rows(c.m_ZhengShu));
        Assert.Equal(new[] { "0.375*2=0.75......0", "0.75*2=0.5......1", "0.5*2=0......1" }, Rows(c.m_XiaoShu));
        Assert.True(c.m_AllResultObj.All(o => o.activeSelf));
        Assert.True(c.GameObject[0].activeSelf);

        StandInEngine.Click(c.m_GuoChengTu.transform.Find("Close").gameObject);
        Assert.False(c.m_GuoChengTu.activeSelf);
        Assert.True(c.m_Back.activeSelf);
        // With an integer input, the fraction part of the panel is hidden.
        Convert(c, "200");
        Target(c, 3);
        Assert.Equal("200 D =C8 H", c.m_GuoChengJieGuo.text);
        // 200 = 12×16 + 8, and 12 is C, so the result is C8 H.
        Assert.Equal(new[] { "200÷16=12......8", "12÷16=0......C" }, Rows(c.m_ZhengShu));
        Assert.False(c.GameObject[0].activeSelf);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_10_BinaryOctalAndHexInputsShowTheirWorking()
    {
        var c = Scene();
        // Binary input swaps the Ding sprites and disables the binary target toggle.
        Base(c, 0);
        Assert.Same(c.m_Ding2, c.m_DingToggle.transform.GetChild(0).GetComponent<Image>().sprite);
        Assert.Same(c.m_Ding1, c.m_DingToggle.transform.GetChild(2).GetComponent<Image>().sprite);
        Assert.False(c.m_CeToggle.transform.GetChild(0).GetComponent<Toggle>().enabled);
        Convert(c, "101.1");
        // 101 = 5 and .1 = 0.5, giving octal 5.4 (.100) and hex 5.8 (.1000).
        Assert.Equal(new[] { "101.1", "5.4", "5.5", "5.8" }, Shows(c));
        Target(c, 2);
        Assert.Equal("101.1 B =5.5 D", c.m_GuoChengJieGuo.text);
        Assert.Equal(new[] { "1×2²=4", "0×2¹=0", "1×2⁰=1", "4+0+1 = 5" }, Rows(c.m_ZhengShu));
        Assert.Equal(new[] { "1×2⁻¹ = 0.5", "0.5=0.5" }, Rows(c.m_XiaoShu));

        // 255 is still accepted in binary: 377 O and FF H.
        Convert(c, "11111111");
        Assert.Equal(new[] { "11111111", "377", "255", "FF" }, Shows(c));
        Assert.False(c.m_TiShi.activeSelf);
        Target(c, 3);
        Assert.Equal("11111111 B =FF H", c.m_GuoChengJieGuo.text);

        Base(c, 3);
        Convert(c, "FF");
        Assert.Equal(new[] { "11111111", "377", "255", "FF" }, Shows(c));
        Convert(c, "1F.8");
        Assert.Equal(new[] { "11111.1", "37.4", "31.5", "1F.8" }, Shows(c));
        Assert.False(c.m_TiShi.activeSelf);

        Base(c, 1);
        Convert(c, "17.4");
        Assert.Equal(new[] { "1111.1", "17.4", "15.5", "F.8" }, Shows(c));
        Target(c, 0);
        Assert.Equal("17.4 O =1111.1 B", c.m_GuoChengJieGuo.text);
        Convert(c, "0");
        Assert.Equal(new[] { "0", "0", "0", "0" }, Shows(c));
        Assert.False(c.m_TiShi.activeSelf);

        Base(c, 0);
        Convert(c, "101.1011");
        Target(c, 1);
        // Fraction bits are padded to a multiple of three: 1011 becomes 101100, read as 5 and 4,
        // giving 5.54 O.
        Assert.Equal(new[] { "101100 B = 54 O" }, Rows(c.m_XiaoShu));
        Assert.Equal("101.1011 B =5.54 O", c.m_GuoChengJieGuo.text);
        Convert(c, "0.0001");
        // 0.0001 B is 2⁻⁴ = 0.0625.
        Assert.Equal("0.0625", c.m_Show[2].text);

        Base(c, 3);
        Convert(c, "1.ABCD");
        Target(c, 2);
        Target(c, 1);
        // Only the ending of the octal result for 1.ABCD is checked.
        Assert.EndsWith("1.527464 O", c.m_GuoChengJieGuo.text);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_10_OutOfRangeOrInvalidInputShowsTheTip()
    {
        var c = Scene();
        // 300 in decimal and 100000000 (256) in binary are rejected, while 255 passes in the other
        // test. The tip shows and the real value reads 0.
        Convert(c, "300");
        Assert.True(c.m_TiShi.activeSelf);
        Assert.Equal("0", c.m_ShiJi.text);
        Assert.Equal(new[] { "0", "0", "", "0" }, Shows(c));
        // The tip hides itself within 0.5 s.
        StandInEngine.Run(0.5f);
        Assert.False(c.m_TiShi.activeSelf);

        Convert(c, "abc");
        Assert.True(c.m_TiShi.activeSelf);
        Assert.Equal("0", c.m_ShiJi.text);
        StandInEngine.Run(2f);

        Base(c, 0);
        Convert(c, "100000000");
        Assert.True(c.m_TiShi.activeSelf);
        Assert.Equal("0", c.m_Show[2].text);
        StandInEngine.Run(2f);
        Convert(c, "1000");
        Assert.False(c.m_TiShi.activeSelf);
        Assert.Equal(new[] { "1000", "10", "8", "8" }, Shows(c));
        // 2 is not a binary digit: the tip shows, an exception is logged, and the decimal slot
        // keeps the 8 from the previous conversion.
        c.m_Input.text = "102";
        StandInEngine.Click(c.m_ZhuanHua.gameObject);
        Assert.True(c.m_TiShi.activeSelf);
        Assert.Contains(StandInEngine.Logs, l => l.StartsWith("Exception"));
        StandInEngine.Run(1.6f);
        Assert.Equal("8", c.m_Show[2].text);
    }
}
