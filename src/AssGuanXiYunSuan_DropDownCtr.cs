/*
 * Drives a relational-algebra query panel: three dropdowns pick the operation (selection,
 * projection or join), the table and the condition, and a confirm button hands the request to the
 * AssGuanXiYunSuan_MainCtr on the same GameObject. Start runs Ini first, which fills the label
 * lists and caches that controller, then loads the toggle prefab and wires the listeners. Changing
 * the table dropdown refills the condition dropdown, and changing the projection table dropdown
 * rebuilds the column toggles. On confirm, ButtonEvent reads the input text and dropdown indices
 * and routes them to StudentIDSearch, TouYingSearch or LianJieSearch, after which the hint or
 * error window is shown.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System;
public class AssGuanXiYunSuan_DropDownCtr : MonoBehaviour
{
    public Dropdown MyDropDown;
    public Text Txt_CurrentNode;
    public InputField myInputfield;
    public WebGLNativeInputField myInput;
    public Dropdown MainDropDown;
    public Dropdown ThreeTableDown;
    public Dropdown ChoiceDropDown;
    /// <summary>
    /// Fetched in Ini from this same GameObject; every query goes through it, and its isError flag
    /// decides which window the confirm button opens.
    /// </summary>
    AssGuanXiYunSuan_MainCtr mytest;
    public Button sure;
    public Dropdown ThreeTableDown2;
    public GameObject ToggleParent;
    /// <summary>
    /// Prefab loaded from Resources in Start; LoadToggle clones it once per projection column.
    /// </summary>
    GameObject textToggle;
    /// <summary>
    /// Number of checked toggles in the last projection request; it always equals myList.Count.
    /// </summary>
    int countNum;
    public Button testButton;
    int MainInt;
    public GameObject HintInfoWindows;
    public GameObject ErrorWindows;
    Vector3 HintInfoWindowsPos;
    public GameObject[] Dataparent;
    /// <summary>
    /// Condition labels for the three tables; each label's index is the choiceNum that the matching
    /// query method switches on.
    /// </summary>
    List<string> tempNames1_1 = new List<string>();
    List<string> tempNames1_2 = new List<string>();
    List<string> tempNames1_3 = new List<string>();
    /// <summary>
    /// Column labels for the projection toggles; their sizes (5, 3, 3) match the counts that
    /// DropdownEvent2 passes to LoadToggle.
    /// </summary>
    List<string> toggleNames2_1 = new List<string>();
    List<string> toggleNames2_2 = new List<string>();
    List<string> toggleNames2_3 = new List<string>();
    /// <summary>
    /// Maps 0..n-1 to the checked column names in toggle order; it is rebuilt on each projection
    /// request.
    /// </summary>
    Dictionary<int, string> myDic = new Dictionary<int, string>();
    List<string> myList = new List<string>();
    /// <summary>
    /// Trimmed text of myInput (the WebGL field, not myInputfield), captured on each confirm click.
    /// </summary>
    string input;
    int TableNum;
    int choiceNum;

    public void SetHintInfoWindowsInvisble()
    {
        HintInfoWindows.SetActive(false);
    }
    /// <summary>
    /// Closing the error window also resets the controller's error flag, so the next confirm is
    /// judged by the new query alone.
    /// </summary>
    public void SetErrorWindowsInvisble()
    {
        ErrorWindows.SetActive(false);
        mytest.isError = false;
    }

    #region 投影查询
    public void mButtonTouYing()
    {
        // The counter, dictionary and list are cleared first so a repeated click does not add
        // duplicate keys to myDic.
        countNum = 0;
        myDic.Clear();
        myList.Clear();
        // GetComponentsInChildren skips inactive objects by default, so only visible toggles are
        // read. Example: toggles 学号, 姓名 and 性别 with the first and third checked give myDic
        // {0:"学号", 1:"性别"} and countNum 2.
        for (int i = 0; i < ToggleParent.GetComponentsInChildren<Toggle>().Length; i++)
        {
            if (ToggleParent.GetComponentsInChildren<Toggle>()[i].isOn)
            {
                myList.Add(ToggleParent.GetComponentsInChildren<Toggle>()[i].GetComponentInChildren<Text>().text);
                countNum++;
            }
        }
        for (int i = 0; i < myList.Count; i++)
        {
            myDic.Add(i, myList[i]);
            print("myDic_" + myDic[i]);
        }
        mytest.TouYingSearch(countNum,myDic);
    }
    #endregion

    #region 查当与末尾的内容
    /// <summary>
    /// S sums the negated IndexOf of checkString in each entry, and q takes the length of the last
    /// entry that begins with checkString. The result is true when S differs from the entry count
    /// and q equals checkString's length. Example: "S133" against {"S133","S2"} gives IndexOf 0 and
    /// -1, so S=1, P=2 and q=4, which returns true.
    /// </summary>
    bool CheckExit(string checkString, string[] CompareString)
    {
        int S = 0;
        int P = CompareString.Length;
        int q = 0;
        for (int i = 0; i < CompareString.Length; i++)
        {
            S -= CompareString[i].IndexOf(checkString);
            if (CompareString[i].IndexOf(checkString)==0)
            {
                q = CompareString[i].Length;
            }
        }

        if (S != P && q == checkString.Length)
        {
            return true;
        }
        return false;
    }
    #endregion

    void Start()
    {
        int C = 0;
        int S = 0;
        string checkstring = "S133";
        string[] CompareString = { "S133", "S2" };
        string[] CompareString2 = { "S122", "S2" };
        for (int i = 0; i < 2; i++)
        {
            C -= CompareString[i].IndexOf(checkstring);
        }
        for (int i = 0; i < 2; i++)
        {
            S -= CompareString2[i].IndexOf(checkstring);
        }
        // Must run before the listeners below, because they use mytest and the label lists that
        // Ini sets up.
        Ini();
        textToggle = (GameObject)Resources.Load("MyToggle");
        // ButtonEvent runs first so that input and the controller's isError reflect this click;
        // the window is chosen only afterwards.
        sure.onClick.AddListener(() => { ButtonEvent();
            if (!mytest.isError && input != null)
            {
                HintInfoWindows.SetActive(true);
            }
            else {
                ErrorWindows.SetActive(true);
            }

        });
        ThreeTableDown.onValueChanged.AddListener(delegate { DropdownEvent(); });
        // The change is only acted on while the projection panel is active in the hierarchy, so
        // toggles are not rebuilt for a hidden panel.
        ThreeTableDown2.onValueChanged.AddListener(delegate
        {if (ThreeTableDown2.gameObject.activeInHierarchy) { DropdownEvent2(); } });
        // Indices 0, 1 and 2 (selection, projection, join) each show the matching panel in
        // Dataparent; any other value leaves the panels as they are.
        MainDropDown.onValueChanged.AddListener(delegate
        {
            switch (MainDropDown.value)
            {
                case 0:
                    SetActive(0);
                    break;
                case 1:
                    SetActive(1);
                    break;
                case 2:
                    SetActive(2);
                    break;
            }
        });
    }

    /// <summary>
    /// Hides all three panels, then shows one, so exactly one stays visible. Dataparent needs at
    /// least three entries, and num must be 0 to 2.
    /// </summary>
    void SetActive(int num)
    {
        for (int i = 0; i < 3; i++)
        {
            Dataparent[i].SetActive(false);
        }
        Dataparent[num].SetActive(true);
    }

    /// <summary>
    /// 加载投影界面的Toggle
    /// </summary>
    void DropdownEvent2()
    {
        switch (ThreeTableDown2.value)
        {
            case 0:
                LoadToggle(ToggleParent, 5, toggleNames2_1);
                break;
            case 1:
                LoadToggle(ToggleParent, 3, toggleNames2_2);
                break;
            case 2:
                LoadToggle(ToggleParent, 3, toggleNames2_3);
                break;
        }
    }

    /// <summary>
    /// 加载Toggle
    /// </summary>
    void LoadToggle(GameObject parent, int num, List<string> listName)
    {
        // Destroy is deferred until the end of the frame, so childCount stays stable while this
        // loop runs.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject go1 =parent.transform.GetChild(i).gameObject;
            Destroy(go1);
        }
        // num must not exceed listName.Count, or listName[i] throws.
        for (int i = 0; i < num; i++)
        {
            GameObject go = Instantiate(textToggle, Vector3.zero, Quaternion.identity);
            go.GetComponentInChildren<Text>().text = listName[i];
            go.transform.SetParent(parent.transform);
            // The scale is reset after SetParent, because reparenting with world position kept can
            // change the local scale of the UI element.
            go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }

    }

    void ButtonEvent()
    {
        #region 按钮触发事件，将HintInfoWindows的属性还原。
        // The hint window's scale and local position are restored before each query, so it reopens
        // in its default state.
        HintInfoWindows.transform.localScale = new Vector3(1, 1, 1);
        HintInfoWindows.transform.localPosition=Vector3.zero;
        print("HintInfoWindows归位了");
        #endregion
        input =myInput.text.Trim().ToString();
        TableNum = ThreeTableDown.value;
        choiceNum = ChoiceDropDown.value;

        MainInt = MainDropDown.value;
        print(" input_" + input);
        // MainInt selects the operation: 0 runs a selection routed by table, 1 collects projection
        // columns, and 2 starts a join with no input from this panel.
        if (MainInt == 0)
        {
            switch (TableNum)
            {
                case 0:
                    XueShengXinXiBiaoChaXun(input, choiceNum);
                    print("学生表查询");
                    break;
                case 1:
                    KeChengBiaoChaXun(input, choiceNum);
                    print("课程表查询");
                    break;
                case 2:
                    XuankebiaoChaXun(input, choiceNum);
                    print("选课表查询");
                    break;
            }
        }
        else if (MainInt == 1)
        {
            mButtonTouYing();
        }
        else if (MainInt == 2)
        {
            mytest.LianJieSearch();
        }
    }

    void Ini()
    {
        #region 获取当前的Ui动作捕获当前位置
        HintInfoWindowsPos = HintInfoWindows.transform.position;
        #endregion
        #region 获取动态UI中的查询窗口表的参数
        mytest = GetComponent<AssGuanXiYunSuan_MainCtr>();
        #endregion
        // The order of each list matters: the position of a label is the case number in
        // XueShengXinXiBiaoChaXun, KeChengBiaoChaXun or XuankebiaoChaXun. For example,
        // tempNames1_1[5] "年龄=" becomes case 5, age Equal.
        tempNames1_1.Add("学号=");
        tempNames1_1.Add("学号≥");
        tempNames1_1.Add("学号≤");
        tempNames1_1.Add("姓名=");
        tempNames1_1.Add("性别=");
        tempNames1_1.Add("年龄=");
        tempNames1_1.Add("年龄≥");
        tempNames1_1.Add("年龄≤");
        tempNames1_1.Add("班级=");
        tempNames1_2.Add("课程号=");
        tempNames1_2.Add("课程号≥");
        tempNames1_2.Add("课程号≤");
        tempNames1_2.Add("课程名=");
        tempNames1_2.Add("系别=");
        tempNames1_3.Add("学号=");
        tempNames1_3.Add("学号≥");
        tempNames1_3.Add("学号≤");
        tempNames1_3.Add("课程号=");
        tempNames1_3.Add("课程号≥");
        tempNames1_3.Add("课程号≤");
        tempNames1_3.Add("等级=");
        tempNames1_3.Add("等级≥");
        tempNames1_3.Add("等级≤");

        toggleNames2_1.Add("学号");
        toggleNames2_1.Add("姓名");
        toggleNames2_1.Add("性别");
        toggleNames2_1.Add("年龄");
        toggleNames2_1.Add("班级");
        toggleNames2_2.Add("课程号");
        toggleNames2_2.Add("课程名");
        toggleNames2_2.Add("系别");
        toggleNames2_3.Add("学号");
        toggleNames2_3.Add("课程号");
        toggleNames2_3.Add("等级");
    }
    //每一個Toggle都有一個名字,並將名字放在一個List中
    //遍歷這個List,將List中的每一個名字實例化為一個Toggle


    /// <summary>
    /// 加载关系运算的属性说明面板
    /// </summary>
    void DropdownEvent()
    {
        // Stores the table index and refills ChoiceDropDown with that table's condition labels, so
        // choiceNum always indexes the current table's list.
        TableNum = ThreeTableDown.value;
        print("TableNum_" + TableNum);
        switch (TableNum)
        {
            case 0:
                UpdateDropdownView(tempNames1_1,ChoiceDropDown);
                print("学生表查询");
                break;
            case 1:
                UpdateDropdownView(tempNames1_2, ChoiceDropDown);
                print("学生2表查询");
                break;
            case 2:
                UpdateDropdownView(tempNames1_3, ChoiceDropDown);
                print("学生3表查询");
                break;
        }
    }

    void ShowText(int num)
    {
        // The caption is taken from the selected option; num is only printed.
        Txt_CurrentNode.text = MyDropDown.options[MyDropDown.value].text;
        print("num is " + num);
        print(MyDropDown.value);
    }

    void UpdateDropdownView(List<string> showNames, Dropdown dropdownItem)
    {
        Dropdown.OptionData tempData;
        // The options list is edited in place; value is set back to 0 afterwards, so a stale index
        // from a longer list cannot remain.
        dropdownItem.options.Clear();//首先清空下拉框
        for (int i = 0; i < showNames.Count; ++i)
        {//根据数据的数量添加选项
            tempData = new Dropdown.OptionData();
            tempData.text = showNames[i];
            dropdownItem.options.Add(tempData);
        }
        dropdownItem.value = 0;
        // The caption is written directly so the first new label shows even when value was already
        // 0. showNames must not be empty, or index 0 throws.
        dropdownItem.captionText.text = showNames[0];//这个是在选项框里显示的
    }
    
    #region 选课表查询
    /// <summary>
    /// Cases 0-2 filter on student ID, 3-5 on course number and 6-8 on grade level, each in the
    /// order =, ≥, ≤, matching tempNames1_3. Any other choiceNum does nothing.
    /// </summary>
    void XuankebiaoChaXun(string input, int choiceNum)
    {
        //先选择要查询的内容，在查询过程中用选择好的属性查询
        switch (choiceNum)
        {
            //等于号
            case 0:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.stuID, MyOperator.Equal);
                break;
            //大于等于号
            case 1:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.stuID, MyOperator.MaxAndEqual);
                break;
            //小于等于号
            case 2:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.stuID, MyOperator.MinAndEqual);
                break;
            case 3:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.courseNum, MyOperator.Equal);
                break;
            case 4:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.courseNum, MyOperator.MaxAndEqual);
                break;
            case 5:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.courseNum, MyOperator.MinAndEqual);
                break;
            case 6:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.level, MyOperator.Equal);
                break;
            case 7:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.level, MyOperator.MaxAndEqual);
                break;
            case 8:
                mytest.StudentIDSearch(input, CourseInFo.ChoiceCourseInfo, Character.level, MyOperator.MinAndEqual);
                break;
        }
        

    }
    #endregion
    #region 课程表查询
    /// <summary>
    /// Cases 0-2 compare course number with =, ≥ and ≤, and cases 3 and 4 test equality on course
    /// name and department, matching tempNames1_2.
    /// </summary>
    void KeChengBiaoChaXun(string input, int choiceNum)
    {
        //先选择要查询的内容，在查询过程中用选择好的属性查询
        switch (choiceNum)
        {
            //等于号
            case 0:
                mytest.StudentIDSearch(input, CourseInFo.CourseInfo, Character.courseNum, MyOperator.Equal);
                break;
            //大于等于号
            case 1:
                mytest.StudentIDSearch(input, CourseInFo.CourseInfo, Character.courseNum, MyOperator.MaxAndEqual);
                break;
            //小于等于号
            case 2:
                mytest.StudentIDSearch(input, CourseInFo.CourseInfo, Character.courseNum, MyOperator.MinAndEqual);
                break;
            case 3:
                mytest.StudentIDSearch(input, CourseInFo.CourseInfo, Character.courseName, MyOperator.Equal);
                break;
            case 4:
                mytest.StudentIDSearch(input, CourseInFo.CourseInfo, Character.profession, MyOperator.Equal);
                break;
        }
    }
    #endregion
    #region 学生表查询
    /// <summary>
    /// Cases 0-2 use student ID and 5-7 use age, each with =, ≥ and ≤. Cases 3, 4 and 8 test
    /// equality on name, sex and the Character.grade field, whose label in tempNames1_1 is 班级=.
    /// </summary>
    void XueShengXinXiBiaoChaXun(string input, int choiceNum)
    {
        //先选择要查询的内容，在查询过程中用选择好的属性查询
        switch (choiceNum)
        {
            //等于号
            case 0:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.stuID, MyOperator.Equal);
                break;
            //大于等于号
            case 1:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.stuID, MyOperator.MaxAndEqual);
                break;
            //小于等于号
            case 2:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.stuID, MyOperator.MinAndEqual);
                break;
            case 3:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.mname, MyOperator.Equal);
                break;
            case 4:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.sex, MyOperator.Equal);
                break;
            case 5:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.age, MyOperator.Equal);
                break;
            case 6:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.age, MyOperator.MaxAndEqual);
                break;
            case 7:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.age, MyOperator.MinAndEqual);
                break;
            case 8:
                mytest.StudentIDSearch(input, CourseInFo.StudentInfo, Character.grade, MyOperator.Equal);
                break;
        }
    }
    #endregion

    void Update()
    {
    }
}
