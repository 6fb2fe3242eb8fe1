/*
 * Tests three measuring labs that are driven by dragging objects and typing into answer cells.
 * Weights are moved through the event system with DragTo or dropped with HoldAt. Answers go into
 * cells built by Cell through Type, and results are read back with Mark. Each test enters with
 * menu button 3, checks what the lab shows or computes, then leaves with menu 1 or a reset method
 * and confirms the start state is back.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The measuring labs driven by dragging and typed answers: A7.04 Young's modulus, A7.06 Jolly
// balance, A7.07 linear expansion, A7.11 viscosity.
public class Area7aMeasureTests : Area7aScene
{
    [Fact]
    public void A7_04_YoungsModulusHangsWeightsMovesTheRulerAndChecksReadings()
    {
        var loop = Loop();
        var lab = Add<ar_wlsy_yangshimoliang_2018424>(loop);
        lab.endPosition = Part(loop, "Hook");
        lab.endPosition.transform.localPosition = new Vector3(0, 2, 10);
        // Three weights under AllFaMa, each with a collider, a TextMesh label and a NieZi child.
        var weights = Enumerable.Range(0, 3).Select(i => Part(loop, "AllFaMa/FaMa" + i)).ToArray();
        foreach (var w in weights)
        {
            w.AddComponent<BoxCollider>();
            Mesh(w, "Text");
            Go("NieZi", w.transform);
        }
        lab.windowShow = Ui(loop, "WindowShow");
        Ui(loop, "WindowShow/RulerWin").AddComponent<RectMask2D>();
        lab.ruler = Ui(loop, "WindowShow/RulerWin/Ruler").AddComponent<RectTransform>();
        // The ruler starts at y = -10383 and returns there after leaving the lab.
        lab.ruler.anchoredPosition3D = new Vector3(0, -10383, 0);
        lab.dataWindow = Ui(loop, "Data");
        Ui(loop, "Data/ShowWindow").AddComponent<RectMask2D>();
        // Eight answer cells; the test uses cell 0 and cell 7.
        lab.inputData = Enumerable.Range(0, 8).Select(i => Cell("Cell" + i, lab.dataWindow.transform).transform).ToArray();
        lab.closeDataBtn = Btn(loop, "GongNengBtn/Close");
        Text("Text", lab.closeDataBtn.transform);
        lab.checkDataBtn = Btn(loop, "GongNengBtn/Check");
        var tip2 = Ui(loop, "Tip2/TipShow/ShowPanel");
        var tip2Text = Text("Text", tip2.transform);
        Button("Close", tip2.transform);
        Begin(loop);
        // Weights are placed after Begin because Camera.main only finds the tagged camera once the
        // root is active. Weight i goes 3 + i units to the left of the hook along the camera's
        // right axis.
        var side = Camera.main.transform.right;
        for (int i = 0; i < 3; i++) weights[i].transform.position = lab.endPosition.transform.position - side * (3 + i);
        Assert.False(Shown(Ui(loop, "GongNengBtn")));

        Menu(loop, 3);
        StandInEngine.Step();
        Assert.True(Shown(Ui(loop, "GongNengBtn")) && Shown(lab.windowShow) && !Shown(lab.dataWindow));
        Assert.StartsWith("\u3000\u3000按住并拖动砝码到挂钩上", tip2Text.text);
        Assert.Equal("10g", weights[0].transform.Find("Text").GetComponent<TextMesh>().text);

        // Runs 12 s so the ruler has finished scrolling before its y is read.
        Func<float> settled = () => { StandInEngine.Run(12); return lab.ruler.anchoredPosition3D.y; };
        DragTo(weights[0], lab.endPosition.transform.position);
        Assert.True(Shown(lab.dataWindow));
        Assert.Equal("关闭数据", lab.closeDataBtn.GetComponentInChildren<Text>().text);
        // The first weight moves the ruler from -10383 to -12366, a drop of 1983; the second drops
        // it a further 1976 to -14342.
        Assert.Equal(-12366, settled());
        Assert.True(Shown(weights[0].transform.Find("Text").gameObject));
        DragTo(weights[1], lab.endPosition.transform.position);
        Assert.Equal(-14342, settled());
        // The second hung weight sits at local (0,1.5,10), 0.5 below the hook's (0,2,10).
        Assert.Equal(new Vector3(0, 1.5f, 10), weights[1].transform.localPosition);

        // only the last weight hung comes off
        var hung = weights[0].transform.position;
        // Only the last weight hung comes off: weight 0 stays put while weight 1 hangs. Removing
        // weight 1 returns it to its start, four units left, and the ruler goes back to -12366.
        DragTo(weights[0], hung - side * 4);
        Assert.Equal(hung, weights[0].transform.position);
        DragTo(weights[1], lab.endPosition.transform.position - side * 6);
        Assert.Equal(-12366, settled());
        Assert.Equal(lab.endPosition.transform.position - side * 4, weights[1].transform.position);
        Assert.False(Shown(weights[1].transform.Find("Text").gameObject));

        // The close button toggles the data window, so the second press shows it again for typing.
        Press(lab.closeDataBtn);
        Assert.False(Shown(lab.dataWindow));
        Press(lab.closeDataBtn);
        // Cell 0 takes only "4.03": "4.030" is marked wrong and an empty cell gets no mark. Cell 7
        // is typed "0.12" and is marked right on every pass.
        foreach (var (typed, mark) in new[] { ("4.03", "right"), ("4.030", "wrong"), ("", "") })
        {
            Type(lab.inputData[0].gameObject, typed);
            Type(lab.inputData[7].gameObject, "0.12");
            Press(lab.checkDataBtn);
            Assert.Equal(mark, Mark(lab.inputData[0].gameObject));
            Assert.Equal("right", Mark(lab.inputData[7].gameObject));
        }

        Menu(loop, 1);
        Assert.Equal(-10383, settled());
        Assert.Equal(lab.endPosition.transform.position - side * 3, weights[0].transform.position);
        NoErrors();
    }

    [Fact]
    public void A7_06_JollyBalanceStretchesTheSpringPerWeightAndChecksTheTable()
    {
        var loop = Loop();
        var lab = Add<ar_wulishiyan_jiaolvshicheng>(loop);
        lab.tanhuang = Part(loop, "tanghuang");
        lab.tanhuang.AddComponent<BoxCollider>();
        lab.beiPengZhuangWu = Part(loop, "Hook");
        lab.beiPengZhuangWu.transform.localPosition = new Vector3(0, 5, 0);
        lab.beiPengZhuangWu.AddComponent<BoxCollider>().isTrigger = true;
        lab.beiPengZhuangWu.AddComponent<Rigidbody>();
        Part(loop, "TangHuangGua");
        lab.fama = Enumerable.Range(0, 5).Select(i =>
        {
            var w = Go("fama", Part(loop, "modelw").transform);
            w.transform.localPosition = new Vector3(3 + 2 * i, -3, 0);
            Mesh(w, "Name");
            Go("NieZi", w.transform);
            w.AddComponent<BoxCollider>();
            return w;
        }).ToArray();
        // Hung weights become children of Pos6 entries spaced one unit apart downward; the first
        // weight goes to Pos6[1].
        lab.Pos6 = Parts(loop, "Pos", 6, i => new Vector3(0, -i, 0)).Select(g => g.transform).ToArray();
        lab.moveToBack = Part(loop, "MoveBack").transform;
        lab.moveObj = Part(loop, "MoveObj");
        lab.movePos = Parts(loop, "MovePos", 5, i => new Vector3(1, i, 0)).Select(g => g.transform).ToArray();
        lab.diSanXian = Part(loop, "DiSanXian");
        lab.huadonggan = Part(loop, "HuaDongGan");
        lab.ganziPos = Parts(loop, "GanZi", 6, i => new Vector3(2, i, 0)).Select(g => g.transform).ToArray();
        lab.buchongObj = Parts(loop, "BuChong", 6);
        lab.duibiao = Part(loop, "DuiBiao").transform;
        lab.renderCam = Part(loop, "RenderCam");
        lab.CanTo = Part(loop, "CanTo");
        lab.CanBack = Part(loop, "CanBack");
        lab.gongnengBtn = Ui(loop, "GongNengBtn");
        lab.lajint = Text("LaJin", lab.gongnengBtn.transform);
        lab.t2 = Text("T2", lab.gongnengBtn.transform);
        lab.ShowData = Ui(loop, "ShowData");
        lab.AniWindows = Ui(loop, "AniWindows");
        lab.myText = Enumerable.Range(0, 3).Select(i => Text("Result" + i, lab.ShowData.transform)).ToArray();
        lab.myObjs = new[] { Go("Final0", lab.ShowData.transform, false), Go("Final1", lab.ShowData.transform, false) };
        lab.input = Enumerable.Range(0, 6).Select(i => Cell("Cell" + i, lab.ShowData.transform)).ToArray();
        lab.finaltwo = new[] { Cell("DeltaX", lab.ShowData.transform), Cell("K", lab.ShowData.transform) };
        // Cell i is right when its value lies within MinArray[i] to MaxArray[i]. For example 25 in
        // cell 4 is outside 17 to 19, while 18 is inside.
        lab.MinArray = new float[] { 9, 11, 13, 15, 17, 19 };
        lab.MaxArray = new float[] { 11, 13, 15, 17, 19, 21 };
        lab.ShowData.SetActive(false);
        Begin(loop);

        // left before the spring has settled, then entered again
        Menu(loop, 3);
        Menu(loop, 1);
        Assert.False(Shown(lab.gongnengBtn) || Shown(lab.renderCam));
        Menu(loop, 3);
        Assert.True(Shown(lab.gongnengBtn) && Shown(lab.renderCam) && Shown(lab.AniWindows));
        // After 3 s the spring is at scale z 0.9 with the marker at y = 3187 and only the first
        // BuChong object shown.
        StandInEngine.Run(3);
        Assert.Equal(0.9f, lab.tanhuang.transform.localScale.z, 4);
        Assert.Equal(3187, lab.duibiao.localPosition.y);
        Assert.Equal(new[] { true, false, false, false, false, false }, lab.buchongObj.Select(Shown));

        // a weight before the spring is hooked goes back
        var hook = lab.beiPengZhuangWu.transform.position;
        var home = lab.fama[0].transform.position;
        HoldAt(lab.fama[0], hook);
        Assert.Equal(home, lab.fama[0].transform.position);
        HoldAt(lab.tanhuang, hook);
        Assert.Equal(new Vector3(0, 0, 2.108f), lab.tanhuang.transform.localPosition);

        // Once the spring is hooked, a weight dropped on the hook loses its collider and moveObj
        // jumps to movePos[0]. After 0.6 s the weight is parented to Pos6[1] and the marker is
        // moving down from 3187.
        HoldAt(lab.fama[0], hook);
        Assert.False(lab.fama[0].GetComponent<BoxCollider>().enabled);
        Assert.Equal(lab.movePos[0].position, lab.moveObj.transform.position);
        StandInEngine.Run(0.6f);
        Assert.Same(lab.Pos6[1], lab.fama[0].transform.parent);
        Assert.Equal(Vector3.zero, lab.fama[0].transform.localPosition);
        Assert.True(lab.duibiao.localPosition.y < 3187 && lab.duibiao.localPosition.y > 1617);
        // The first weight ends with the marker at 1617 (down 1570) and spring scale 0.92. The
        // second ends at 149 (down 1468) and 0.94, showing BuChong[2].
        StandInEngine.Run(2.5f);
        Assert.Equal(1617, lab.duibiao.localPosition.y);
        Assert.Equal(0.92f, lab.tanhuang.transform.localScale.z, 4);
        Assert.Equal(lab.ganziPos[1].position, lab.huadonggan.transform.position);
        HoldAt(lab.fama[1], hook);
        StandInEngine.Run(3);
        Assert.Equal(149, lab.duibiao.localPosition.y);
        Assert.Equal(0.94f, lab.tanhuang.transform.localScale.z, 4);
        Assert.Equal(new[] { false, false, true, false, false, false }, lab.buchongObj.Select(Shown));

        // CloseData toggles the table; here it opens it and its label becomes the close text.
        lab.CloseData();
        Assert.True(Shown(lab.ShowData));
        Assert.Equal("关闭表格", lab.t2.text);
        var cells = new[] { "10", "12", "14", "16", "25", "20" };
        for (int i = 0; i < 6; i++) Type(lab.input[i], cells[i]);
        Type(lab.finaltwo[0], "6.1");
        Type(lab.finaltwo[1], "1.2");
        lab.CheckData();
        Assert.Equal(new[] { "right", "right", "right", "right", "wrong", "right" }, lab.input.Select(Mark));
        Assert.False(Shown(lab.myObjs[0]));
        // Once all six cells are right, both final objects appear with 6.00mm, 6.00 and 0.98.
        // DeltaX 6.1 is marked right and K 1.2 wrong.
        Type(lab.input[4], "18");
        lab.CheckData();
        Assert.True(lab.myObjs.All(Shown));
        Assert.Equal(new[] { "6.00mm", "6.00" }, lab.myText.Take(2).Select(t => t.text));
        Assert.Equal(0.98f, float.Parse(lab.myText[2].text), 4);
        Assert.Equal(new[] { "right", "wrong" }, lab.finaltwo.Select(Mark));

        // LaJin toggles between pulling the model close and resetting it, switching its label each
        // call.
        lab.LaJin();
        Assert.Equal("模型复位", lab.lajint.text);
        lab.LaJin();
        Assert.Equal("模型拉近读数", lab.lajint.text);

        // One second after reSetAll the weight is home with its collider on, the marker is at
        // 3187, the table is hidden and the cells are empty. A weight dropped on the hook is then
        // taken again.
        lab.reSetAll();
        StandInEngine.Run(1);
        Assert.Equal(home, lab.fama[0].transform.position);
        Assert.True(lab.fama[0].GetComponent<BoxCollider>().enabled);
        Assert.Equal(3187, lab.duibiao.localPosition.y);
        Assert.False(Shown(lab.ShowData));
        Assert.Equal("", lab.input[0].transform.Find("Text").GetComponent<Text>().text);
        HoldAt(lab.fama[2], hook);
        Assert.False(lab.fama[2].GetComponent<BoxCollider>().enabled);
        NoErrors();
    }

    [Fact]
    public void A7_07_ExpansionHeatsTheRodShowsTheTemperatureAndStepsOnCorrectReadings()
    {
        var loop = Loop();
        var lab = Add<ar_wulishiyan_jinshupengzhangxishu>(loop);
        lab.MetelBar = Part(loop, "Bar");
        lab.Mechine = Part(loop, "Pointer").transform;
        lab.Shenchang = Part(loop, "Brace");
        lab.hot = Part(loop, "Heater").AddComponent<MeshRenderer>();
        lab.hot.material = new Material(Shader.Find("Standard"));
        lab.StartClolor = Color.white;
        lab.OverClolor = Color.red;
        lab.guang1 = Part(loop, "Light1");
        lab.guang2 = Part(loop, "Light2");
        lab.wendu = Mesh(Part(loop, "Thermometer"), "Label");
        lab.rules1 = Part(loop, "Rule1");
        lab.rules2 = Part(loop, "Rule2");
        lab.allRulePos = Parts(loop, "RulePos", 9, i => new Vector3(0, i + 1, 0)).Select(g => g.transform).ToArray();
        lab.FuncFrame = Ui(loop, "GongNengBtn/Frame");
        lab.startCeShi = Btn(loop, "GongNengBtn/Frame/Start");
        lab.ShowData = Ui(loop, "ShowData");
        lab.ShowDataText = Text("Label", lab.FuncFrame.transform);
        lab.Fangdajing = Ui(loop, "FangDaJing");
        lab.WindowShow = Ui(loop, "WindowShow");
        lab.allFields = Enumerable.Range(0, 9).Select(i => Cell("Field" + i, lab.ShowData.transform)).ToArray();
        lab.allWenDu = Enumerable.Range(0, 9).Select(i => Text("WenDu" + i, lab.ShowData.transform)).ToArray();
        // Per-reading ranges for the first two cells; the test expects 29.6 and 30.9 to be right
        // and 29.7 to be wrong.
        lab.MinArray = new[] { 29.5f, 30.8f };
        lab.MaxArray = new[] { 29.7f, 31f };
        Begin(loop);
        // Before starting, the bar's scale z is 1 and the brace's scale x is 1.0198.
        Assert.Equal(1, lab.MetelBar.transform.localScale.z);
        Assert.Equal(1.0198f, lab.Shenchang.transform.localScale.x, 4);

        Menu(loop, 3);
        Assert.True(Shown(lab.FuncFrame) && !Shown(lab.ShowData) && !Shown(lab.WindowShow));
        // A start disables the start button and sets the bar to 1.001, the pointer to 0.433
        // degrees and the first temperature at once. The lights, heater colour and thermometer
        // text follow over about 2.1 s.
        lab.StartExperimemt();
        Assert.False(lab.startCeShi.enabled);
        Assert.Equal(1.001f, lab.MetelBar.transform.localScale.z, 5);
        Assert.Equal(0.433f, lab.Mechine.localEulerAngles.x, 3);
        Assert.Equal("29.6", lab.allWenDu[0].text);
        StandInEngine.Run(1.5f);
        Assert.True(Shown(lab.guang2) && Shown(lab.wendu));
        StandInEngine.Run(0.6f);
        Assert.Equal("29.6°", lab.wendu.text);
        Assert.Equal(Color.red, lab.hot.material.color);
        Assert.True(Shown(lab.rules1) && !Shown(lab.guang1) && lab.startCeShi.enabled);
        // After 5.1 s more, rule 1 reaches y = 1, the position of allRulePos[0], and the data
        // table opens.
        StandInEngine.Run(5.1f);
        Assert.Equal(1, lab.rules1.transform.position.y, 3);
        Assert.True(Shown(lab.ShowData));
        Assert.Equal("关闭数据", lab.ShowDataText.text);

        Func<GameObject, string, string> check = (f, typed) => { Type(f, typed); lab.CheckOne(); return Mark(f); };
        Assert.Equal("wrong", check(lab.allFields[0], "29.7"));
        Assert.Equal("right", check(lab.allFields[0], "29.6"));
        // A second start, 7.3 s later, gives 30.9, moves rule 1 to y = 2 and sets the bar to
        // 1.002, so each run adds 0.001 and one rule step.
        lab.StartExperimemt();
        StandInEngine.Run(7.3f);
        Assert.Equal("30.9", lab.allWenDu[1].text);
        Assert.Equal("30.9°", lab.wendu.text);
        Assert.Equal(2, lab.rules1.transform.position.y, 3);
        Assert.Equal(1.002f, lab.MetelBar.transform.localScale.z, 5);
        Assert.Equal("right", check(lab.allFields[1], "30.9"));
        lab.CloseOrOpenData();
        Assert.False(Shown(lab.ShowData));

        // Leaving puts rule 1 back at y = 1 and the heater back to white, and restores the field
        // prompt and empty temperatures.
        Menu(loop, 1);
        Assert.Equal(1, lab.rules1.transform.position.y, 3);
        Assert.Equal(Color.white, lab.hot.material.color);
        Assert.Equal("请输入", lab.allFields[0].transform.Find("Text").GetComponent<Text>().text);
        Assert.Equal("", lab.allWenDu[1].text);
        NoErrors();
    }
}
