/*
 * Drives a Unity UI demo that shows an eight-row in-memory table of students, courses and
 * enrollments as a grid of text cells. The data can be filtered by one attribute and a comparison,
 * cut down to chosen columns of one table, or laid out as combined rows. The public entry points
 * StudentIDSearch, TouYingSearch and LianJieSearch share one path: destroy the cells under
 * parentResult, set wide, gridNum and the panel size, then start a coroutine that waits, clones
 * gridNum cells with LoadText and writes headers and values by row-major index. For filtering, the
 * Set*Info methods check the search term with CheckExit, fill Resultlist, sometimes deduplicate it
 * into listString, and copy columns into the this* arrays and ResultCount, which SetText reads
 * half a second later. Awake must run before any search, since it loads the cell prefab and builds
 * mylist and the per-table dictionaries; Update attaches the dropdown listeners once each dropdown
 * becomes active.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AssGuanXiYunSuan_MainCtr : MonoBehaviour
{
    public GameObject testParent;

    /// <summary>
    /// Cell prefab loaded from Resources in Awake. LoadText clones it once per grid cell, and every
    /// filler method indexes the resulting Text components in creation order, treating each clone
    /// as one cell.
    /// </summary>
    private GameObject textgrid;

    /// <summary>
    /// Container of the result grid. Every query destroys its children, resizes it, moves it and
    /// then fills it with fresh cells.
    /// </summary>
    public GameObject parentResult;
    /// <summary>
    /// Eight combined rows built by GreatList, each carrying student, course and enrollment
    /// attributes. Every query filters or reads this list; none of them adds to it or removes from
    /// it.
    /// </summary>
    private List<AssGuanXiYunSuan_StydentInfo> mylist;

    /// <summary>
    /// Rows matched by the last filter query. FindAll returns a new list, so clearing this one
    /// never touches mylist. It stays null until the first query passes CheckExit.
    /// </summary>
    private List<AssGuanXiYunSuan_StydentInfo> Resultlist;

    //创建总Toggle；
    public GameObject ToggleParent;

    //创建下拉列表；
    public Dropdown ThreeToggle2;

    /// <summary>
    /// Number of data rows the filter grid draws. It is set from Resultlist.Count or by
    /// CalculateResultCount, and the ToUnityText methods read it only after SetText's delay.
    /// </summary>
    private int ResultCount;

    /// <summary>
    /// Chooses the layout of the combined view in LianJieSearch: 0 and 1 pick fixed layouts, 2
    /// defers to ThreeToggle2_2.
    /// </summary>
    public Dropdown ThreeToggle2_1;

    /// <summary>
    /// Sub-choice read only by CaseThree. The ThreeToggle2_1 listener in Update rewrites its
    /// options and resets it to index 0.
    /// </summary>
    public Dropdown ThreeToggle2_2;

    /// <summary>
    /// One-shot flags so Update attaches each dropdown listener only once, however many frames the
    /// controls stay active.
    /// </summary>
    private bool toggle2ListenerAdded;
    private bool toggle2_1ListenerAdded;


    /// <summary>
    /// Panel width, at 120 units per column across the layouts: 840 for seven columns, 600 for
    /// five, 360 for three, and ActiveRowNum * 120 for the column view.
    /// </summary>
    private float wide = 600;
    private float height = 350;
    /// <summary>
    /// Number of cells LoadText creates. It must exceed the highest cell index the following filler
    /// writes, or that write goes past the end of the Text array.
    /// </summary>
    private int gridNum = 9;

    /// <summary>
    /// Column buffers filled by the Set*Info methods and read by the ToUnityText methods. A length
    /// of 8 matches the eight rows of mylist, so even a query that matches every row fits.
    /// </summary>
    private string[] thisProfession = new string[8];
    private string[] thisCourseName = new string[8];



    /// <summary>
    /// Buffers for the enrollment columns, filled by SetStudentInfo from Resultlist without
    /// deduplication.
    /// </summary>
    private string[] thisStuID = new string[8];
    private string[] thisCourseNum = new string[8];
    private string[] thisLevel = new string[8];

    /// <summary>
    /// Buffers for the student columns. thisAge holds ints and is converted to text only when
    /// displayed.
    /// </summary>
    private string[] thisName = new string[8];
    private string[] thisSex = new string[8];
    private int[] thisAge = new int[8];
    private string[] thisGrade = new string[8];

    /// <summary>
    /// Label texts of the toggles that were on, collected by sd.
    /// </summary>
    List<string> ToggleList = new List<string>();
    /// <summary>
    /// Maps a header label to that column's values for the student table (4 rows), course table (3
    /// rows) and enrollment table (8 rows). SetTextTwo looks up each chosen column here by its
    /// label.
    /// </summary>
    Dictionary<string, string[]> myToggleDic1 = new Dictionary<string, string[]>();
    Dictionary<string, string[]> myToggleDic2 = new Dictionary<string, string[]>();
    Dictionary<string, string[]> myToggleDic3 = new Dictionary<string, string[]>();

    /// <summary>
    /// Header labels of the student, course and enrollment tables. They are dictionary keys for the
    /// column view and also header rows in the combined views.
    /// </summary>
    string[] ToggleOne = new string[] { "学号", "姓名", "性别", "年龄", "班级" };
    string[] ToggleTwo = new string[] { "课程号", "课程名", "系别" };
    string[] ToggleThree = new string[] { "学号", "课程号", "等级" };

    /// <summary>
    /// Student table stored column by column; element k of each array belongs to row k.
    /// </summary>
    string[] ToggleStuNumOne = new string[] { "S1", "S2", "S3", "S4" };
    string[] TogglemName = new string[] { "李燕", "吴迪", "贝宁", "赵冰" };
    string[] TogglemSex = new string[] { "女", "男", "男", "女" };
    string[] TogglemAge = new string[] { "20", "19", "21", "18" };
    string[] TogglemGrade = new string[] { "99881", "04651", "04263", "02471" };

    /// <summary>
    /// Course table stored column by column, three rows.
    /// </summary>
    string[] ToggleCoureNumOne = new string[] { "C1", "C2", "C3" };
    string[] ToggleCoureName = new string[] { "电路基础", "数据结构", "概率统计" };
    string[] TogglemProfession = new string[] { "物理", "计算机", "数学" };

    /// <summary>
    /// Enrollment table, eight rows. Student ID, course number and level line up by index, so index
    /// 1 is S1 taking C3 with level B.
    /// </summary>
    string[] ToggleStuNumTwo = new string[] { "S1", "S1", "S2", "S2", "S2", "S3", "S3", "S4" };
    string[] ToggleCoureNumTwo = new string[] { "C1", "C3", "C1", "C2", "C3", "C1", "C2", "C3" };
    string[] ToggleLevel = new string[] { "A", "B", "B", "A", "B", "C", "A", "C" };

    /// <summary>
    /// Permitted values that CheckExit compares a search term against, one array per attribute. A
    /// term has to equal an entry exactly before any filter runs.
    /// </summary>
    string[] XuehaoP = new string[] { "S1", "S2", "S3", "S4" };
    string[] NameP = new string[] { "李燕", "吴迪", "贝宁", "赵冰" };
    string[] SexP = new string[] { "女", "男" };
    string[] AgeP = new string[] { "20", "19", "21", "18" };
    string[] GradeP = new string[] { "99881", "04651", "04263", "02471" };
    string[] GradeNumP = new string[] { "C1", "C2", "C3" };
    string[] GradeNameP = new string[] { "电路基础", "数据结构", "概率统计" };
    string[] professionP = new string[] { "物理", "计算机", "数学" };
    string[] levelP = new string[] { "A", "B", "C" };

    /// <summary>
    /// Deduplicated rows produced by CalculateResultCount. Each call clears and refills it, and the
    /// copy loops in SetCourseChoosingInfo and SetCourseInfo read it.
    /// </summary>
    List<AssGuanXiYunSuan_StydentInfo> listString = new List<AssGuanXiYunSuan_StydentInfo>();

    public GameObject HintInfoWindows;

    public GameObject errorWindows;
    /// <summary>
    /// Raised by Error. Nothing in this class sets it back to false.
    /// </summary>
    public bool isError;

    /// <summary>
    /// Shows the error window and raises isError, but does not stop the caller. The search goes on
    /// and draws whatever Resultlist then holds, usually the cleared list, which gives a
    /// header-only grid.
    /// </summary>
    private void Error()
    {
        errorWindows.SetActive(true);
        isError = true;
    }

    /// <summary>
    /// The prefab, mylist and the dictionaries are all needed by the first query, so they are built
    /// here before Start and before any UI callback can fire.
    /// </summary>
    private void Awake()
    {
        textgrid = (GameObject)Resources.Load("MyText");
        GreatList();
        CreatToggleDic();
    }
    /// <summary>
    /// 创建Toggle状态下对应的数据源
    /// </summary>
    void CreatToggleDic()
    {
        myToggleDic1.Add(ToggleOne[0], ToggleStuNumOne);
        myToggleDic1.Add(ToggleOne[1], TogglemName);
        myToggleDic1.Add(ToggleOne[2], TogglemSex);
        myToggleDic1.Add(ToggleOne[3], TogglemAge);
        myToggleDic1.Add(ToggleOne[4], TogglemGrade);

        myToggleDic2.Add(ToggleTwo[0], ToggleCoureNumOne);
        myToggleDic2.Add(ToggleTwo[1], ToggleCoureName);
        myToggleDic2.Add(ToggleTwo[2], TogglemProfession);

        myToggleDic3.Add(ToggleThree[0], ToggleStuNumTwo);
        myToggleDic3.Add(ToggleThree[1], ToggleCoureNumTwo);
        myToggleDic3.Add(ToggleThree[2], ToggleLevel);

    }

    /// <summary>
    /// Returns true only if some entry of CompareString equals checkString; a null term throws
    /// inside IndexOf. count1 equals the array length only when the term occurs in no entry. length
    /// holds the length of the last entry that starts with the term, and this must equal the term's
    /// own length. Example with S1..S4: "S1" gives IndexOf 0,-1,-1,-1, so count1 is 3 rather than 4
    /// and length is 2, so the result is true. "S" starts every entry, so count1 is 0 but length is
    /// 2, not 1, so the result is false.
    /// </summary>
    bool CheckExit(string checkString, string[] CompareString)
    {
        int count1 = 0;
        int count2 = CompareString.Length;
        int length = 0;
        for (int i = 0; i < CompareString.Length; i++)
        {
            // Every IndexOf result is at least -1, so each step adds at most 1. The sum reaches
            // CompareString.Length only when every entry returned -1, meaning no entry contains
            // the term.
            count1 -= CompareString[i].IndexOf(checkString);
            if (CompareString[i].IndexOf(checkString) == 0)
            {
                length = CompareString[i].Length;
            }
        }

        // The first test rejects a term found nowhere. The second rejects a term that only begins
        // or sits inside an entry, because length stays 0 when no entry starts with the term.
        if (count1 != count2 && length == checkString.Length)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ignores its argument and runs a fixed query: student IDs of at least "S1" on the
    /// ChoiceCourseInfo path. Every ID compares at or above "S1", so all 8 rows match, giving
    /// gridNum 27 and a 360 by 450 panel.
    /// </summary>
    public void tests(string name)
    {

        StudentIDSearch("S1", CourseInFo.ChoiceCourseInfo, Character.stuID, MyOperator.MaxAndEqual);
    }



    // Use this for initialization
    void Start()
    {
        // Puts the result panel at the parent's origin before any query moves it.
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// After two seconds, rebuilds ToggleList from the label text of every toggle under
    /// ToggleParent that is on, in the order GetComponentsInChildren returns them.
    /// </summary>
    IEnumerator sd()
    {
        yield return new WaitForSeconds(2f);

        ToggleList.Clear();

        for (int i = 0; i < ToggleParent.GetComponentsInChildren<Toggle>().Length; i++)
        {
            if (ToggleParent.GetComponentsInChildren<Toggle>()[i].isOn)
            {
                ToggleList.Add(ToggleParent.GetComponentsInChildren<Toggle>()[i].GetComponentInChildren<Text>().text);
            }

            print("ToggleList内容是——" + ToggleList[i]);
        }
    }

    /// <summary>
    /// Shows the combined rows of mylist in one of three column orders chosen by the dropdowns.
    /// </summary>
    public void LianJieSearch()
    {
        // Destroy only takes effect at the end of the frame, so childCount and GetChild(i) stay
        // stable while this loop walks forward over the children.
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject myGameobject = parentResult.transform.GetChild(i).gameObject;
            Destroy(myGameobject);
        }

        switch (ThreeToggle2_1.value)
        {
            case 0:
                CaseZero();
                break;
            case 1:
                CaseOne();
                break;
            case 2:
                CaseThree();
                break;
        }
    }

    /// <summary>
    /// 更新下拉列表
    /// </summary>
    /// <param name="showNames"></param>
    /// <param name="dropdownItem"></param>
    private void UpdateDropdownView(List<string> showNames, Dropdown dropdownItem)
    {
        dropdownItem.options.Clear();
        Dropdown.OptionData op;
        for (int i = 0; i < showNames.Count; i++)
        {
            op = new Dropdown.OptionData();
            op.text = showNames[i];
            dropdownItem.options.Add(op);
        }
        // When the value is already 0, the Dropdown setter returns without refreshing, so the
        // caption is written directly to show the new first option.
        dropdownItem.value = 0;
        dropdownItem.captionText.text = showNames[0];
    }

    /// <summary>
    /// Combined view when ThreeToggle2_1 is 2. Option 0 gives seven columns with the enrollment
    /// columns first (70 cells); option 1 gives five columns with the enrollment columns first,
    /// followed by course name and department (54 cells).
    /// </summary>
    private void CaseThree()
    {
        switch (ThreeToggle2_2.value)
        {
            case 0:
                wide = 840;
                gridNum = 70;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 450);
                StartCoroutine(TouYingSetTextOne(false));
                break;
            case 1:
                wide = 600;
                gridNum = 54;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 450);
                StartCoroutine(TouYingSetTextTwo(false));
                break;
        }
    }

    /// <summary>
    /// Seven-column combined view with the student columns first: 840 wide for 7 columns of 120,
    /// and 70 cells.
    /// </summary>
    private void CaseZero()
    {
        wide = 840;
        gridNum = 70;
        parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 450);
        StartCoroutine(TouYingSetTextOne(true));
    }

    /// <summary>
    /// Fills a seven-column grid with all eight rows of mylist. index true puts the five student
    /// columns before course number and level; false puts the enrollment columns before the student
    /// ones. The panel is moved first, using the size the caller has just set.
    /// </summary>
    IEnumerator TouYingSetTextOne(bool index)
    {
        print("TouYingSetTextOne");
        float height = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        // Places the panel from its height; for a height of 450, y is 200 - 225 = -25.
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 - (height / 2), 0);
        // The wait lets the cells destroyed by the caller disappear, so the new cells are the only
        // Text children and their indices start at 0.
        yield return new WaitForSeconds(0.3f);
        LoadText(parentResult, gridNum);
        yield return new WaitForSeconds(0.3f);
        // Every pass rewrites all data cells with the same values. Only the header write taken
        // from the label array depends on i, so after the loop all seven header cells are set.
        for (int i = 0; i < 7; i++)
        {
            Text[] myText = parentResult.GetComponentsInChildren<Text>();
            if (index)
            {
                if (i < 5)
                {
                    myText[i].text = ToggleOne[i];
                }
                myText[5].text = "课程号";
                myText[6].text = "等级";

                // Row j occupies cells 7 + 7j to 13 + 7j, after the seven header cells. The last
                // row, j = 7, uses cells 56 to 62, well inside the 70 cells created.
                for (int j = 0; j < 8; j++)
                {
                    myText[7 + (7 * j)].text = mylist[j].StuID;
                    myText[8 + (7 * j)].text = mylist[j].mName;
                    myText[9 + (7 * j)].text = mylist[j].Sex;
                    myText[10 + (7 * j)].text = mylist[j].Age + "";
                    myText[11 + (7 * j)].text = mylist[j].Grade;
                    myText[12 + (7 * j)].text = mylist[j].CourseNum;
                    myText[13 + (7 * j)].text = mylist[j].Level;
                }
            }
            else
            {
                if (i < 3)
                {
                    myText[i].text = ToggleThree[i];
                }
                myText[3].text = "姓名";
                myText[4].text = "性别";
                myText[5].text = "年龄";
                myText[6].text = "班级";

                // Same rows in enrollment-first order: student ID, course number, level, then
                // name, sex, age and Grade.
                for (int j = 0; j < 8; j++)
                {
                    myText[7 + (7 * j)].text = mylist[j].StuID;
                    myText[8 + (7 * j)].text = mylist[j].CourseNum;
                    myText[9 + (7 * j)].text = mylist[j].Level;
                    myText[10 + (7 * j)].text = mylist[j].mName;
                    myText[11 + (7 * j)].text = mylist[j].Sex;
                    myText[12 + (7 * j)].text = mylist[j].Age + "";
                    myText[13 + (7 * j)].text = mylist[j].Grade;
                }
            }
        }
    }

    /// <summary>
    /// Five-column version of TouYingSetTextOne. index true starts with the three course columns
    /// and then student ID and level; false starts with the three enrollment columns and then
    /// course name and department.
    /// </summary>
    IEnumerator TouYingSetTextTwo(bool index)
    {
        print("TouYingSetTextOne");
        float height = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 - (height / 2), 0);
        yield return new WaitForSeconds(0.3f);
        LoadText(parentResult, gridNum);
        yield return new WaitForSeconds(0.3f);
        // As in TouYingSetTextOne, each pass writes the same data, and the passes with i below 3
        // together set the three headers taken from the label array.
        for (int i = 0; i < 5; i++)
        {
            Text[] myText = parentResult.GetComponentsInChildren<Text>();
            if (index)
            {
                if (i < 3)
                {
                    myText[i].text = ToggleTwo[i];
                }
                myText[3].text = "学号";
                myText[4].text = "等级";

                // Row j occupies cells 5 + 5j to 9 + 5j. The last row, j = 7, ends at cell 44,
                // inside the 54 cells created.
                for (int j = 0; j < 8; j++)
                {
                    myText[5 + (5 * j)].text = mylist[j].CourseNum;
                    myText[6 + (5 * j)].text = mylist[j].CourseName;
                    myText[7 + (5 * j)].text = mylist[j].Profession;
                    myText[8 + (5 * j)].text = mylist[j].StuID;
                    myText[9 + (5 * j)].text = mylist[j].Level;
                }
            }
            else
            {
                if (i < 3)
                {
                    myText[i].text = ToggleThree[i];
                }
                myText[3].text = "课程名";
                myText[4].text = "系别";

                for (int j = 0; j < 8; j++)
                {
                    myText[5 + (5 * j)].text = mylist[j].StuID;
                    myText[6 + (5 * j)].text = mylist[j].CourseNum;
                    myText[7 + (5 * j)].text = mylist[j].Level;
                    myText[8 + (5 * j)].text = mylist[j].CourseName;
                    myText[9 + (5 * j)].text = mylist[j].Profession;
                }
            }
        }
    }

    /// <summary>
    /// Five-column combined view with the course columns first, 600 wide and 54 cells. Its panel
    /// height of 400 differs from the 450 used by the other combined layouts.
    /// </summary>
    private void CaseOne()
    {
        wide = 600;
        gridNum = 54;
        parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 400);
        StartCoroutine(TouYingSetTextTwo(true));
    }

    /// <summary>
    /// Fills a grid of ActiveRowNum columns and Num + 1 rows. Header cell i gets ActiveName[i], and
    /// the cells below it get column i of the given dictionary. Any ActiveName value missing from
    /// the dictionary throws KeyNotFoundException.
    /// </summary>
    IEnumerator SetTextTwo(int ActiveRowNum, Dictionary<int, string> ActiveName, Dictionary<string, string[]> myToggleDic1, int Num)
    {
        // The body up to the first yield runs inside StartCoroutine, so this loop runs right after
        // TouYingSearch's own clearing, over the same children.
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject myGameobject = parentResult.transform.GetChild(i).gameObject;
            Destroy(myGameobject);
        }
        yield return new WaitForSeconds(0.3f);
        LoadText(parentResult, gridNum);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < ActiveRowNum; i++)
        {
            Text[] myText = parentResult.GetComponentsInChildren<Text>();
            for (int j = 0; j < Num; j++)
            {
                // Cell (row j + 1, column i) has the index i + ActiveRowNum * (j + 1). With 2
                // columns, the last value of column 1 in row 4 is at 1 + 2 * 3 + 2 = 9, the last
                // of 10 cells.
                myText[i + ActiveRowNum * j + ActiveRowNum].text = myToggleDic1[ActiveName[i]][j];
            }
            myText[i].text = ActiveName[i];

        }
    }

    /// <summary>
    /// Shows only the chosen columns of the table picked by ThreeToggle2: 0 is students (4 rows), 1
    /// is courses (3 rows), 2 is enrollments (8 rows). ActiveName maps column positions 0 to
    /// ActiveRowNum - 1 to header labels. Rows are not deduplicated, so choosing only the student
    /// ID of the enrollment table shows S1 twice.
    /// </summary>
    public void TouYingSearch(int ActiveRowNum, Dictionary<int, string> ActiveName)
    {
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject myGameobject = parentResult.transform.GetChild(i).gameObject;
            Destroy(myGameobject);
        }
        // 120 units per chosen column; two columns give 240.
        wide = ActiveRowNum * 120;

        switch (ThreeToggle2.value)
        {
            case 0:
                // Cells are columns times (rows + 1) for the header: 2 columns of the student
                // table give 10 cells in a 250-high panel, 50 per row.
                gridNum = ActiveRowNum * 5;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 250);
                StartCoroutine(SetTextTwo(ActiveRowNum, ActiveName, myToggleDic1, 4));
                break;
            case 1:
                gridNum = ActiveRowNum * 4;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 200);
                StartCoroutine(SetTextTwo(ActiveRowNum, ActiveName, myToggleDic2, 3));
                break;
            case 2:
                gridNum = ActiveRowNum * 9;
                parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, 600);
                StartCoroutine(SetTextTwo(ActiveRowNum, ActiveName, myToggleDic3, 8));
                break;
        }

        print("gridNum is " + gridNum);

        // Runs after the switch, so it uses the height just set. For 250 the panel sits at y = 200
        // - 125 = 75. For a dropdown value outside 0 to 2, no coroutine starts and the old size is
        // used.
        float height = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 - (height / 2), 0);
    }

    /// <summary>
    /// Appends num clones of the cell prefab to parent in order, which is the order
    /// GetComponentsInChildren later returns their Text components in.
    /// </summary>
    void LoadText(GameObject parent, int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject myGameObject = Instantiate(textgrid, Vector3.zero, Quaternion.identity);
            // SetParent keeps the world transform by default, which changes the local scale under
            // a scaled canvas. The scale is therefore reset to 1 so that every cell has the
            // prefab's size.
            myGameObject.transform.SetParent(parent.transform);
            myGameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }

    }

    /// <summary>
    /// Filters mylist on one attribute. cour picks both the search routine and the display:
    /// ChoiceCourseInfo gives the three enrollment columns over every matching row, CourseInfo
    /// gives three course columns deduplicated by course name, and StudentInfo gives five student
    /// columns deduplicated by name. Example: ChoiceCourseInfo, stuID, MaxAndEqual, "S2" matches 6
    /// rows, so gridNum is 21, the panel is 360 by 350, and y is 25.
    /// </summary>
    public void StudentIDSearch(string num, CourseInFo cour, Character character, MyOperator Opera)
    {
        for (int i = 0; i < parentResult.transform.childCount; i++)
        {
            GameObject myGameobject = parentResult.transform.GetChild(i).gameObject;
            Destroy(myGameobject);
        }

        // Empties the previous result in place. A failed CheckExit then leaves Resultlist empty
        // rather than holding the old rows.
        if (Resultlist != null && Resultlist.Count > 0)
        {
            Resultlist.RemoveRange(0, Resultlist.Count);
        }

        switch (cour)
        {
            case CourseInFo.ChoiceCourseInfo:
                SetStudentInfo(num, character, Opera);
                // Resultlist is still null if no query has yet passed CheckExit; in that case
                // ResultCount keeps the value from the previous query.
                if (Resultlist != null)
                {
                    ResultCount = Resultlist.Count;
                }
                wide = 360;
                // One header row plus one row per result, 3 cells each; 6 results give 21 cells.
                gridNum = ResultCount * 3 + 3;

                print("选课表查询！");

                break;
            case CourseInFo.CourseInfo:
                SetCourseInfo(num, character, Opera);
                wide = 360;
                // ResultCount here comes from CalculateResultCount inside SetCourseInfo, not from
                // Resultlist, so duplicate courses are counted once.
                gridNum = ResultCount * 3 + 3;
                print("课程信息表查询！");
                break;
            case CourseInFo.StudentInfo:
                SetCourseChoosingInfo(num, character, Opera);
                wide = 600;
                gridNum = ResultCount * 5 + 5;
                print("学生信息表查询！");
                break;
        }

        print("单元格数量是：" + gridNum);

        // 50 units per row, header included; 3 rows of data give a height of 200 and y = 200 - 100
        // = 100.
        this.parentResult.GetComponent<RectTransform>().sizeDelta = new Vector2(wide, (ResultCount + 1) * 50);
        float height = parentResult.GetComponent<RectTransform>().sizeDelta.y;
        parentResult.GetComponent<RectTransform>().localPosition = new Vector3(0, 200 - (height / 2), 0);
        // SetText reads the shared arrays and ResultCount when it resumes, not at this call, so a
        // second search started within half a second replaces what it draws.
        StartCoroutine(SetText(cour, character));
    }

    /// <summary>
    /// Student-column filter for the StudentInfo path, handling student ID, name, sex, age and
    /// Grade. Each branch deduplicates the matches by name, then copies the student columns of the
    /// kept rows into the this* arrays. Other characters change nothing, so ResultCount and the
    /// arrays keep their previous contents.
    /// </summary>
    private void SetCourseChoosingInfo(string num, Character character, MyOperator Opera)
    {
        switch (character)
        {
            case Character.stuID:
                print("课程号查询！");
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.StuID == num;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                // CompareTo greater than -1 is the same as at least 0, so this
                                // keeps IDs ordering at or after num. "S2" keeps the S2, S3 and S4
                                // rows, 6 of the 8.
                                return x.StuID.CompareTo(num) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                 // Less than 1 is the same as at most 0, so this keeps IDs
                                 // ordering at or before num.
                                 return x.StuID.CompareTo(num) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }

                // Null only before any query has matched. After that, a failed check leaves the
                // emptied list and the search continues with zero rows.
                if (Resultlist == null)
                {
                    return;
                }

                // Mode 1 keeps the first row for each name. The 6 rows of "S2" or later reduce to
                // 3 students, so ResultCount is 3 and gridNum is 20.
                CalculateResultCount(Resultlist, 1);

                // listString never holds more than the 8 rows of mylist, so the copies stay inside
                // the 8-slot arrays.
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            case Character.mname:
                // Only Equal is supported for name and sex, so Opera is ignored in these branches.
                if (CheckExit(num, NameP))
                {
                    Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                    {
                        return x.mName == num;
                    });
                }
                else
                {
                    Error();
                }

                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist, 1);

                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            case Character.sex:
                // SexP lists the two sex values. The value shared by S1 and S4 matches three rows,
                // and deduplication reduces them to 2 students.
                if (CheckExit(num, SexP))
                {
                    Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                    {
                        return x.Sex == num;
                    });
                }
                else
                {
                    Error();
                }

                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist, 1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            // Ages are compared as integers rather than strings. Equal with "19" matches the three
            // S2 rows, which reduce to one student.
            case Character.age:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, AgeP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                // CheckExit has already matched num against AgeP, so
                                // Convert.ToInt32 gets one of the listed numeric strings.
                                return x.Age == Convert.ToInt32(num);
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, AgeP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Age.CompareTo(Convert.ToInt32(num)) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, AgeP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Age.CompareTo(Convert.ToInt32(num)) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }

                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist, 1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;
                }
                break;
            // Grade is compared as a string with CompareTo, so ordering follows character order,
            // not numeric value.
            case Character.grade:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, GradeP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Grade == num;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, GradeP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Grade.CompareTo(num) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, GradeP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Grade.CompareTo(num) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }

                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist, 1);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisStuID[i] = listString[i].StuID;
                    thisName[i] = listString[i].mName;
                    thisSex[i] = listString[i].Sex;
                    thisAge[i] = listString[i].Age;
                    thisGrade[i] = listString[i].Grade;

                }
                break;
        }
    }

    /// <summary>
    /// Course-column filter for the CourseInfo path, handling course number, course name and
    /// department. Matches are deduplicated by course name, then the course number, name and
    /// department of the kept rows are copied.
    /// </summary>
    private void SetCourseInfo(string num, Character character, MyOperator Opera)
    {
        switch (character)
        {
            case Character.courseNum:
                print("课程号查询！");
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.CourseNum == num;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                // num passed CheckExit untrimmed, so after the check Trim leaves
                                // an exact entry such as "C2" unchanged.
                                return x.CourseNum.CompareTo(num.Trim()) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.CourseNum.CompareTo(num) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }

                if (Resultlist == null)
                {
                    return;
                }
                // Mode 0 keeps the first row for each course name. MaxAndEqual "C2" matches rows
                // for C3, C2, C3, C2 and C3 in list order, which reduce to 2 courses in the order
                // C3 then C2, so gridNum is 9.
                CalculateResultCount(Resultlist, 0);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisCourseNum[i] = listString[i].CourseNum;
                    thisCourseName[i] = listString[i].CourseName;
                    thisProfession[i] = listString[i].Profession;
                }
                break;
            case Character.courseName:
                if (CheckExit(num, GradeNameP))
                {
                    Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                    {
                        return x.CourseName == num;
                    });
                }
                else
                {
                    Error();
                }

                if (Resultlist == null)
                {
                    return;
                }

                CalculateResultCount(Resultlist, 0);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisCourseNum[i] = listString[i].CourseNum;
                    thisCourseName[i] = listString[i].CourseName;
                    thisProfession[i] = listString[i].Profession;
                }
                break;
            case Character.profession:
                // Department filter, Equal only. A department is matched on every enrollment row
                // and then collapses to one row per course name.
                if (CheckExit(num, professionP))
                {
                    Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                    {
                        return x.Profession == num;
                    });
                }
                else
                {
                    Error();
                }

                if (Resultlist == null)
                {
                    return;
                }
                CalculateResultCount(Resultlist, 0);
                for (int i = 0; i < listString.Count; i++)
                {
                    thisCourseNum[i] = listString[i].CourseNum;
                    thisCourseName[i] = listString[i].CourseName;
                    thisProfession[i] = listString[i].Profession;
                }
                break;
        }
    }

    /// <summary>
    /// Enrollment filter for the ChoiceCourseInfo path, handling student ID, course number and
    /// level. Rows are copied straight from Resultlist without deduplication, and StudentIDSearch
    /// then takes ResultCount from Resultlist.Count. Equal "C1" matches 3 rows, giving 12 cells.
    /// </summary>
    private void SetStudentInfo(string num, Character character, MyOperator Opera)
    {
        switch (character)
        {
            case Character.stuID:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.StuID == num;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.StuID.CompareTo(num) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, XuehaoP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.StuID.CompareTo(num) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }
                if (Resultlist == null)
                {
                    return;
                }
                // One row per match, so a student taking several matching courses appears once per
                // course.
                for (int i = 0; i < Resultlist.Count; i++)
                {
                    thisStuID[i] = Resultlist[i].StuID;
                    thisCourseNum[i] = Resultlist[i].CourseNum;
                    thisLevel[i] = Resultlist[i].Level;
                }
                break;
            case Character.courseNum:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                // On a string, ToString returns the same string, so the comparison
                                // is with the trimmed term.
                                return x.CourseNum == num.Trim().ToString();
                            });
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.CourseNum.CompareTo(num.Trim().ToString()) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, GradeNumP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.CourseNum.CompareTo(num.Trim().ToString()) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }
                if (Resultlist == null)
                {
                    return;
                }
                for (int i = 0; i < Resultlist.Count; i++)
                {
                    thisStuID[i] = Resultlist[i].StuID;
                    thisCourseNum[i] = Resultlist[i].CourseNum;
                    thisLevel[i] = Resultlist[i].Level;
                }
                break;
            // For level, MaxAndEqual keeps levels ordering at or before num and MinAndEqual keeps
            // those at or after it. With "B", MaxAndEqual keeps the A and B rows (6) and
            // MinAndEqual keeps the B and C rows (5).
            case Character.level:
                switch (Opera)
                {
                    case MyOperator.Equal:
                        if (CheckExit(num, levelP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Level == num.Trim().ToString();
                            });
                        }
                        else
                        {
                            Error();
                        }
                        break;
                    case MyOperator.MaxAndEqual:
                        if (CheckExit(num, levelP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Level.CompareTo(num.Trim().ToString()) < 1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                    case MyOperator.MinAndEqual:
                        if (CheckExit(num, levelP))
                        {
                            Resultlist = mylist.FindAll(delegate (AssGuanXiYunSuan_StydentInfo x)
                            {
                                return x.Level.CompareTo(num.Trim().ToString()) > -1;
                            });
                        }
                        else
                        {
                            Error();
                        }

                        break;
                }
                if (Resultlist == null)
                {
                    return;
                }
                for (int i = 0; i < Resultlist.Count; i++)
                {
                    thisStuID[i] = Resultlist[i].StuID;
                    thisCourseNum[i] = Resultlist[i].CourseNum;
                    thisLevel[i] = Resultlist[i].Level;
                }
                break;
        }
    }

    /// <summary>
    /// Waits half a second so the cells destroyed by StudentIDSearch are gone. It then creates
    /// gridNum fresh cells and fills them with the writer that matches cour.
    /// </summary>
    IEnumerator SetText(CourseInFo cour, Character character)
    {
        yield return new WaitForSeconds(0.5f);
        LoadText(parentResult, gridNum);
        switch (cour)
        {
            case CourseInFo.ChoiceCourseInfo:
                SetChoiceCourseInfoToUnityText(character);
                break;
            case CourseInFo.CourseInfo:
                SetCourseInfoToUnityText(character);
                break;
            case CourseInFo.StudentInfo:
                SetStudentInfoToUnityText(character);
                break;
        }
    }

    /// <summary>
    /// Writes a five-column student grid: header cells 0 to 4, then ResultCount rows of student ID,
    /// name, sex, age and Grade taken from the this* arrays. Every handled character gives the same
    /// layout.
    /// </summary>
    private void SetStudentInfoToUnityText(Character character)
    {
        switch (character)
        {
            case Character.stuID:
                // The outer loop repeats identical writes once per Text cell, so the result equals
                // a single pass.
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "姓名";
                    myText[2].text = "性别";
                    myText[3].text = "年龄";
                    myText[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        // Row j fills cells 5j + 5 to 5j + 9. With ResultCount 3, the last row
                        // ends at cell 19, the last of the 20 cells StudentIDSearch asked for.
                        myText[j * 5 + 5].text = thisStuID[j];
                        myText[j * 5 + 6].text = thisName[j];
                        myText[j * 5 + 7].text = thisSex[j];
                        myText[j * 5 + 8].text = thisAge[j].ToString();
                        myText[j * 5 + 9].text = thisGrade[j];
                    }
                }
                break;
            case Character.mname:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "姓名";
                    myText[2].text = "性别";
                    myText[3].text = "年龄";
                    myText[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 5 + 5].text = thisStuID[j];
                        myText[j * 5 + 6].text = thisName[j];
                        myText[j * 5 + 7].text = thisSex[j];
                        myText[j * 5 + 8].text = thisAge[j].ToString();
                        myText[j * 5 + 9].text = thisGrade[j];
                    }
                }
                break;
            case Character.sex:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {

                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "姓名";
                    myText[2].text = "性别";
                    myText[3].text = "年龄";
                    myText[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 5 + 5].text = thisStuID[j];
                        myText[j * 5 + 6].text = thisName[j];
                        myText[j * 5 + 7].text = thisSex[j];
                        myText[j * 5 + 8].text = thisAge[j].ToString();
                        myText[j * 5 + 9].text = thisGrade[j];
                    }
                }
                break;
            case Character.age:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "姓名";
                    myText[2].text = "性别";
                    myText[3].text = "年龄";
                    myText[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 5 + 5].text = thisStuID[j];
                        myText[j * 5 + 6].text = thisName[j];
                        myText[j * 5 + 7].text = thisSex[j];
                        myText[j * 5 + 8].text = thisAge[j].ToString();
                        myText[j * 5 + 9].text = thisGrade[j];
                    }

                }
                break;
            case Character.grade:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "姓名";
                    myText[2].text = "性别";
                    myText[3].text = "年龄";
                    myText[4].text = "班级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 5 + 5].text = thisStuID[j];
                        myText[j * 5 + 6].text = thisName[j];
                        myText[j * 5 + 7].text = thisSex[j];
                        myText[j * 5 + 8].text = thisAge[j].ToString();
                        myText[j * 5 + 9].text = thisGrade[j];
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Writes a three-column course grid, with course number, name and department headers in cells
    /// 0 to 2 and row j in cells 3j + 3 to 3j + 5. Two courses fill cells 0 to 8 of 9.
    /// </summary>
    private void SetCourseInfoToUnityText(Character character)
    {
        switch (character)
        {
            case Character.courseName:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "课程号";
                    myText[1].text = "课程名";
                    myText[2].text = "系别";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 3 + 3].text = thisCourseNum[j];
                        myText[j * 3 + 4].text = thisCourseName[j] + "";
                        myText[j * 3 + 5].text = thisProfession[j];
                    }

                }
                break;
            case Character.courseNum:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "课程号";
                    myText[1].text = "课程名";
                    myText[2].text = "系别";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 3 + 3].text = thisCourseNum[j];
                        myText[j * 3 + 4].text = thisCourseName[j] + "";
                        myText[j * 3 + 5].text = thisProfession[j];
                    }
                }
                break;
            case Character.profession:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "课程号";
                    myText[1].text = "课程名";
                    myText[2].text = "系别";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 3 + 3].text = thisCourseNum[j];
                        myText[j * 3 + 4].text = thisCourseName[j] + "";
                        myText[j * 3 + 5].text = thisProfession[j];
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Writes a three-column enrollment grid, with student ID, course number and level headers, and
    /// one row per Resultlist match in cells 3j + 3 to 3j + 5.
    /// </summary>
    private void SetChoiceCourseInfoToUnityText(Character character)
    {
        switch (character)
        {
            case Character.stuID:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "课程号";
                    myText[2].text = "等级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 3 + 3].text = thisStuID[j] + "";
                        myText[j * 3 + 4].text = thisCourseNum[j];
                        myText[j * 3 + 5].text = thisLevel[j];
                    }
                }
                break;
            case Character.courseNum:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] myText = parentResult.GetComponentsInChildren<Text>();
                    myText[0].text = "学号";
                    myText[1].text = "课程号";
                    myText[2].text = "等级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        myText[j * 3 + 3].text = thisStuID[j] + "";
                        myText[j * 3 + 4].text = thisCourseNum[j];
                        myText[j * 3 + 5].text = thisLevel[j];
                    }
                }
                break;
            case Character.level:
                for (int i = 0; i < parentResult.GetComponentsInChildren<Text>().Length; i++)
                {
                    Text[] ts = parentResult.GetComponentsInChildren<Text>();
                    ts[0].text = "学号";
                    ts[1].text = "课程号";
                    ts[2].text = "等级";
                    for (int j = 0; j < ResultCount; j++)
                    {
                        ts[j * 3 + 3].text = thisStuID[j] + "";
                        ts[j * 3 + 4].text = thisCourseNum[j];
                        ts[j * 3 + 5].text = thisLevel[j];
                    }


                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds listString from the given list, keeping the first row for each distinct key and
    /// preserving order, and sets ResultCount to how many rows were kept. isOrder picks the key: 0
    /// course name, 1 name, 2 course number, 3 student ID. Any other value leaves listString empty
    /// and ResultCount at 0. The parameter hides the field of the same name.
    /// </summary>
    void CalculateResultCount(List<AssGuanXiYunSuan_StydentInfo> mylist, int isOrder)
    {
        listString.Clear();
        List<string> myString = new List<string>();
        if (isOrder == 0)
        {
            print("进入删除重复队列方法");
            foreach (AssGuanXiYunSuan_StydentInfo item in mylist)
            {
                // List.Contains makes each check linear, which is fine for at most eight rows.
                if (!myString.Contains(item.CourseName))
                {
                    myString.Add(item.CourseName);
                    listString.Add(item);
                }
            }
        }
        else if (isOrder == 1)
        {
            print("进入删除重复队列方法");
            foreach (AssGuanXiYunSuan_StydentInfo item in mylist)
            {
                if (!myString.Contains(item.mName))
                {
                    myString.Add(item.mName);
                    listString.Add(item);
                }
            }
        }
        else if (isOrder == 2)
        {
            foreach (var item in mylist)
            {
                if (!myString.Contains(item.CourseNum))
                {
                    myString.Add(item.CourseNum);
                    listString.Add(item);
                }
            }
        }
        else if (isOrder == 3)
        {
            print("进入删除重复队列方法");
            foreach (AssGuanXiYunSuan_StydentInfo item in mylist)
            {
                if (!myString.Contains(item.StuID))
                {
                    myString.Add(item.StuID);
                    listString.Add(item);
                }
            }
        }
        // Both copy loops and the grid size rely on this count, so it has to be set before SetText
        // resumes.
        ResultCount = listString.Count;
    }

    /// <summary>
    /// Builds the eight combined rows. Student attributes repeat for every course a student takes,
    /// so S2 appears on three rows. The order here fixes the row order that every view and every
    /// deduplication sees.
    /// </summary>
    private void GreatList()
    {

        AssGuanXiYunSuan_StydentInfo studentInfo1 = new AssGuanXiYunSuan_StydentInfo("李燕", "S1", "女", 20, "99881", "A", "C1", "电路基础", "物理");
        AssGuanXiYunSuan_StydentInfo studentInfo2 = new AssGuanXiYunSuan_StydentInfo("李燕", "S1", "女", 20, "99881", "B", "C3", "概率统计", "数学");
        AssGuanXiYunSuan_StydentInfo studentInfo3 = new AssGuanXiYunSuan_StydentInfo("吴迪", "S2", "男", 19, "04651", "B", "C1", "电路基础", "物理");
        AssGuanXiYunSuan_StydentInfo studentInfo4 = new AssGuanXiYunSuan_StydentInfo("吴迪", "S2", "男", 19, "04651", "A", "C2", "数据结构", "计算机");
        AssGuanXiYunSuan_StydentInfo studentInfo5 = new AssGuanXiYunSuan_StydentInfo("吴迪", "S2", "男", 19, "04651", "B", "C3", "概率统计", "数学");
        AssGuanXiYunSuan_StydentInfo studentInfo6 = new AssGuanXiYunSuan_StydentInfo("贝宁", "S3", "男", 21, "04263", "C", "C1", "电路基础", "物理");
        AssGuanXiYunSuan_StydentInfo studentInfo7 = new AssGuanXiYunSuan_StydentInfo("贝宁", "S3", "男", 21, "04263", "A", "C2", "数据结构", "计算机");
        AssGuanXiYunSuan_StydentInfo studentInfo8 = new AssGuanXiYunSuan_StydentInfo("赵冰", "S4", "女", 18, "02471", "C", "C3", "概率统计", "数学");
        mylist = new List<AssGuanXiYunSuan_StydentInfo>();
        mylist.Add(studentInfo1);
        mylist.Add(studentInfo2);
        mylist.Add(studentInfo3);
        mylist.Add(studentInfo4);
        mylist.Add(studentInfo5);
        mylist.Add(studentInfo6);
        mylist.Add(studentInfo7);
        mylist.Add(studentInfo8);
    }

    /// <summary>
    /// The first time each dropdown is active, this attaches a handler to its value change. The handler sets
    /// the toggle grid's top padding (0 for the student table, 18 otherwise) or refills the second
    /// dropdown with the table choices for the selected join.
    /// </summary>
    void Update()
    {
        // The flag makes the check one-shot, so disabling and re-enabling the panel does not stack
        // a second handler.
        if (ToggleParent.activeInHierarchy && !toggle2ListenerAdded)
        {
            toggle2ListenerAdded = true;
            ThreeToggle2.onValueChanged.AddListener((a) =>
            {
                switch (ThreeToggle2.value)
                {
                    case 0:
                        ToggleParent.GetComponent<GridLayoutGroup>().padding.top = 0;
                        break;
                    case 1:
                        ToggleParent.GetComponent<GridLayoutGroup>().padding.top = 18;
                        break;
                    case 2:
                        ToggleParent.GetComponent<GridLayoutGroup>().padding.top = 18;
                        break;
                }
            });
        }

        if (ThreeToggle2_1.gameObject.activeInHierarchy && !toggle2_1ListenerAdded)
        {
            toggle2_1ListenerAdded = true;
            // UpdateDropdownView resets ThreeToggle2_2 to its first option, so after any change
            // here CaseThree sees value 0 until the user picks again.
            ThreeToggle2_1.onValueChanged.AddListener((a) =>
            {
                switch (ThreeToggle2_1.value)
                {
                    case 0:
                        UpdateDropdownView(new List<string>() { "选课表" }, ThreeToggle2_2);
                        break;
                    case 1:
                        UpdateDropdownView(new List<string>() { "选课表" }, ThreeToggle2_2);
                        break;
                    case 2:
                        UpdateDropdownView(new List<string>() { "学生表", "课程表" }, ThreeToggle2_2);
                        break;
                }
            });
        }
    }
}

/// <summary>
/// Selects the attribute a filter query tests. Each Set*Info method handles its own subset of
/// values, and the matching ToUnityText method handles the same subset; any other value leaves the
/// previous result in place.
/// </summary>
public enum Character
{
    stuID,//学号
    mname,//姓名
    sex,//性别
    age,//年龄
    grade,//班级
    courseNum,//课程号
    courseName,//课程名
    profession,//系别
    level,//等级
}
