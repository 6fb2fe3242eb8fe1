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
        lab.ruler.anchoredPosition3D = new Vector3(0, -10383, 0);
        lab.dataWindow = Ui(loop, "Data");
        Ui(loop, "Data/ShowWindow").AddComponent<RectMask2D>();
        lab.inputData = Enumerable.Range(0, 8).Select(i => Cell("Cell" + i, lab.dataWindow.transform).transform).ToArray();
        lab.closeDataBtn = Btn(loop, "GongNengBtn/Close");
        Text("Text", lab.closeDataBtn.transform);
        lab.checkDataBtn = Btn(loop, "GongNengBtn/Check");
        var tip2 = Ui(loop, "Tip2/TipShow/ShowPanel");
        var tip2Text = Text("Text", tip2.transform);
        Button("Close", tip2.transform);
        Begin(loop);
        var side = Camera.main.transform.right;
        for (int i = 0; i < 3; i++) weights[i].transform.position = lab.endPosition.transform.position - side * (3 + i);
        Assert.False(Shown(Ui(loop, "GongNengBtn")));

        Menu(loop, 3);
        StandInEngine.Step();
        Assert.True(Shown(Ui(loop, "GongNengBtn")) && Shown(lab.windowShow) && !Shown(lab.dataWindow));
        Assert.StartsWith("\u3000\u3000按住并拖动砝码到挂钩上", tip2Text.text);
        Assert.Equal("10g", weights[0].transform.Find("Text").GetComponent<TextMesh>().text);

        Func<float> settled = () => { StandInEngine.Run(12); return lab.ruler.anchoredPosition3D.y; };
        DragTo(weights[0], lab.endPosition.transform.position);
        Assert.True(Shown(lab.dataWindow));
        Assert.Equal("关闭数据", lab.closeDataBtn.GetComponentInChildren<Text>().text);
        Assert.Equal(-12366, settled());
        Assert.True(Shown(weights[0].transform.Find("Text").gameObject));
        DragTo(weights[1], lab.endPosition.transform.position);
        Assert.Equal(-14342, settled());
        Assert.Equal(new Vector3(0, 1.5f, 10), weights[1].transform.localPosition);

        // only the last weight hung comes off
        var hung = weights[0].transform.position;
        DragTo(weights[0], hung - side * 4);
        Assert.Equal(hung, weights[0].transform.position);
        DragTo(weights[1], lab.endPosition.transform.position - side * 6);
        Assert.Equal(-12366, settled());
        Assert.Equal(lab.endPosition.transform.position - side * 4, weights[1].transform.position);
        Assert.False(Shown(weights[1].transform.Find("Text").gameObject));

        Press(lab.closeDataBtn);
        Assert.False(Shown(lab.dataWindow));
        Press(lab.closeDataBtn);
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
}
