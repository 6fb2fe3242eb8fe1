/*
 * Drives the query panel made of AssGuanXiYunSuan_DropDownCtr (ui) and AssGuanXiYunSuan_MainCtr
 * (db). BuildQueryScene registers the MyText and MyToggle resources and links both components to
 * shared dropdowns, windows and parents. It then activates the host and steps once. Ask fills in
 * the table, condition and input, clicks sure and runs 0.6 seconds before Cells and Grid read the
 * result. The first test runs selection, projection and join as one sequence, so each step starts
 * from the state the last one left. The second test checks that values matching no row open the
 * error window instead of the hint.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area0QueryTests : Area0Test
{
    AssGuanXiYunSuan_DropDownCtr ui;
    AssGuanXiYunSuan_MainCtr db;

    /// <summary>
    /// Builds a Dropdown whose caption is a child Text named Label and whose options are the given
    /// strings in order, so option index n selects the nth string.
    /// </summary>
    static Dropdown Drop(string name, params string[] options)
    {
        var d = Go(name).AddComponent<Dropdown>();
        d.captionText = Text("Label", d.transform);
        d.options = options.Select(o => new Dropdown.OptionData(o)).ToList();
        return d;
    }

    void BuildQueryScene()
    {
        var cell = Go("MyText");
        StandInEngine.AddResource("MyText", cell);
        cell.AddComponent<Text>();
        var toggle = Go("MyToggle");
        StandInEngine.AddResource("MyToggle", toggle);
        toggle.AddComponent<Toggle>();
        Text("Label", toggle.transform);

        var host = Go("GuanXi", null, false);
        db = host.AddComponent<AssGuanXiYunSuan_MainCtr>();
        ui = host.AddComponent<AssGuanXiYunSuan_DropDownCtr>();
        ui.myInput = Go("Input").AddComponent<WebGLNativeInputField>();
        ui.MainDropDown = Drop("Main", "选择", "投影", "连接");
        ui.ThreeTableDown = Drop("Table", "学生表", "课程表", "选课表");
        ui.ChoiceDropDown = Drop("Choice", "学号=");
        // ThreeTableDown2 and ThreeToggle2 are one dropdown, and the toggle parent, hint window
        // and error window are shared the same way, so a change made through ui is seen by db; the
        // error test hides the window through ui and then reads db.isError.
        ui.ThreeTableDown2 = db.ThreeToggle2 = Drop("Table2", "学生表", "课程表", "选课表");
        db.ThreeToggle2_1 = Drop("Join", "学生-选课", "课程-选课", "选课");
        db.ThreeToggle2_2 = Drop("JoinTable", "选课表");
        ui.sure = Go("Sure").AddComponent<Button>();
        ui.ToggleParent = db.ToggleParent = Go("Toggles");
        ui.ToggleParent.AddComponent<GridLayoutGroup>();
        ui.HintInfoWindows = db.HintInfoWindows = Go("Hint", null, false);
        ui.ErrorWindows = db.errorWindows = Go("Error", null, false);
        ui.Dataparent = new[] { Go("Select"), Go("Project"), Go("Join") };
        db.parentResult = Go("Result");
        db.parentResult.AddComponent<RectTransform>();
        host.SetActive(true);
        StandInEngine.Step();
    }

    /// <summary>
    /// GetComponentsInChildren walks the hierarchy in order, so a table of c columns reads as its
    /// header row followed by its data rows, c cells each.
    /// </summary>
    string[] Cells() { return db.parentResult.GetComponentsInChildren<Text>().Select(t => t.text).ToArray(); }
    RectTransform Grid { get { return db.parentResult.GetComponent<RectTransform>(); } }

    void Ask(int table, int condition, string value)
    {
        ui.ThreeTableDown.value = table;
        ui.ChoiceDropDown.value = condition;
        ui.myInput.text = value;
        StandInEngine.Click(ui.sure.gameObject);
        StandInEngine.Run(0.6f);
    }

    [Fact]
    public void A0_13_SelectionProjectionAndJoinFillTheGrid()
    {
        BuildQueryScene();
        // Dropdown.value only raises onValueChanged when the value changes, so switching to 1 and
        // back to 0 makes the table-0 conditions get built; nine of them are then expected.
        ui.ThreeTableDown.value = 1;
        ui.ThreeTableDown.value = 0;
        Assert.Equal(9, ui.ChoiceDropDown.options.Count);
        Assert.Equal("学号=", ui.ChoiceDropDown.captionText.text);

        Ask(0, 4, " 男 ");
        Assert.Equal(new[] { "学号", "姓名", "性别", "年龄", "班级", "S2", "吴迪", "男", "19", "04651", "S3", "贝宁", "男", "21", "04263" }, Cells());
        // Every expected size fits columns 120 wide and rows 50 high: five columns by three rows
        // give 600 by 150, three by four give 360 by 200, and two by five give 240 by 250.
        Assert.Equal(new Vector2(600, 150), Grid.sizeDelta);
        Assert.Equal(125f, Grid.localPosition.y);
        Assert.True(ui.HintInfoWindows.activeSelf);
        ui.SetHintInfoWindowsInvisble();
        ui.ChoiceDropDown.value = 8;
        ui.ThreeTableDown.value = 1;
        ui.myInput.text = "C1";
        StandInEngine.Click(ui.sure.gameObject);
        StandInEngine.Run(0.6f);
        Assert.Equal(new[] { "课程号", "课程名", "系别", "C1", "电路基础", "物理" }, Cells());

        Ask(2, 1, "S3");
        Assert.Equal(new[] { "学号", "课程号", "等级", "S3", "C1", "C", "S3", "C2", "A", "S4", "C3", "C" }, Cells());
        Assert.Equal(new Vector2(360, 200), Grid.sizeDelta);
        Ask(2, 7, "B");
        // Skipping the three header cells and keeping each cell whose index mod 3 is 2 leaves the
        // third column of every data row, six rows here.
        Assert.Equal(new[] { "A", "B", "B", "A", "B", "A" }, Cells().Skip(3).Where((c, i) => i % 3 == 2).ToArray());
        Ask(1, 0, "C1");
        Assert.Equal(new[] { "课程号", "课程名", "系别", "C1", "电路基础", "物理" }, Cells());

        ui.MainDropDown.value = 1;
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(ui.Dataparent, d => d.activeSelf));
        ui.ThreeTableDown2.value = 1;
        StandInEngine.Step();
        Assert.Equal(18, db.ToggleParent.GetComponent<GridLayoutGroup>().padding.top);
        ui.ThreeTableDown2.value = 0;
        StandInEngine.Step();
        var toggles = ui.ToggleParent.GetComponentsInChildren<Toggle>();
        Assert.Equal(new[] { "学号", "姓名", "性别", "年龄", "班级" }, toggles.Select(t => t.GetComponentInChildren<Text>().text).ToArray());
        // With the first two toggles on, projection keeps those two columns for four rows: two
        // header cells plus eight data cells.
        toggles[0].isOn = toggles[1].isOn = true;
        StandInEngine.Click(ui.sure.gameObject);
        StandInEngine.Run(0.7f);
        Assert.Equal(new[] { "学号", "姓名", "S1", "李燕", "S2", "吴迪", "S3", "贝宁", "S4", "赵冰" }, Cells());
        Assert.Equal(new Vector2(240, 250), Grid.sizeDelta);

        ui.MainDropDown.value = 2;
        StandInEngine.Click(ui.sure.gameObject);
        StandInEngine.Run(0.7f);
        // Seventy cells at seven per row are the header plus nine joined rows.
        Assert.Equal(70, Cells().Length);
        Assert.Equal(new[] { "学号", "姓名", "性别", "年龄", "班级", "课程号", "等级", "S1", "李燕", "女", "20", "99881", "C1", "A" }, Cells().Take(14).ToArray());
        // Join option 2 changes the second join dropdown so that index 1 is the course table,
        // which is then picked for a five-column join.
        db.ThreeToggle2_1.value = 2;
        Assert.Equal("课程表", db.ThreeToggle2_2.options[1].text);
        db.ThreeToggle2_2.value = 1;
        StandInEngine.Click(ui.sure.gameObject);
        StandInEngine.Run(0.7f);
        Assert.Equal(54, Cells().Length);
        Assert.Equal(new[] { "学号", "课程号", "等级", "课程名", "系别", "S1", "C1", "A", "电路基础", "物理" }, Cells().Take(10).ToArray());
        NoErrors();
    }

    [Fact]
    public void A0_13_ValuesNotInTheTableOpenTheErrorWindow()
    {
        BuildQueryScene();
        ui.ThreeTableDown.value = 1;
        ui.ThreeTableDown.value = 0;
        // An unknown id, an empty string, a partial id and two ids in one must each open the error
        // window, keep the hint closed and set db.isError; SetErrorWindowsInvisble clears the flag
        // before the next try.
        foreach (var bad in new[] { "S5", "", "S", "S1 and S2" })
        {
            Ask(0, 0, bad);
            Assert.True(ui.ErrorWindows.activeSelf);
            Assert.False(ui.HintInfoWindows.activeSelf);
            Assert.True(db.isError);
            ui.SetErrorWindowsInvisble();
            Assert.False(db.isError);
        }
        Ask(0, 5, "19");
        Assert.False(ui.ErrorWindows.activeSelf);
        Assert.True(ui.HintInfoWindows.activeSelf);
        Assert.Equal(new[] { "S2", "吴迪", "男", "19", "04651" }, Cells().Skip(5).ToArray());
        // After an age that no row has, only the five header cells remain and the error window is
        // open.
        Ask(0, 5, "22");
        Assert.True(ui.ErrorWindows.activeSelf);
        Assert.Equal(5, Cells().Length);
        NoErrors();
    }
}
