/*
 * Holds one student's record as nine private fields, each set once by the constructor and read or
 * replaced through a matching property. None of the values are checked or converted, so whatever
 * is passed in is stored and returned unchanged.
 */
using UnityEngine;

/// <summary>
/// Plain data holder for one student's record; it is a plain class built through a
/// constructor, not a Unity component.
/// </summary>
public class AssGuanXiYunSuan_StydentInfo
{
    private string mname;
    private string stuID;
    private string sex;
    /// <summary>
    /// Age is the only numeric field; every other part of the record is kept as a string.
    /// </summary>
    private int age;
    private string grade;
    private string level;
    /// <summary>
    /// Stored as text, so the value is never parsed and any string is accepted.
    /// </summary>
    private string courseNum;
    private string courseName;
    private string profession;

    /// <summary>
    /// Copies each argument into its field in parameter order. Because the class has no
    /// parameterless constructor, every record must supply all nine values up front; a null string
    /// is stored as given.
    /// </summary>
    public AssGuanXiYunSuan_StydentInfo(string mname, string stuID, string sex, int age, string grade, string level, string courseNum, string courseName, string profession)
    {
        this.mname = mname;
        this.stuID = stuID;
        this.sex = sex;
        this.age = age;
        this.grade = grade;
        this.level = level;
        this.courseNum = courseNum;
        this.courseName = courseName;
        this.profession = profession;
    }


    /// <summary>
    /// Each property reads and writes its backing field directly, so a change made through a setter
    /// is what the next getter returns.
    /// </summary>
    public string mName
    {
        get
        {
            return mname;
        }

        set
        {
            mname = value;
        }
    }
    public string StuID
    {
        get
        {
            return stuID;
        }

        set
        {
            stuID = value;
        }
    }
    public string Sex
    {
        get
        {
            return sex;
        }

        set
        {
            sex = value;
        }
    }
    public int Age
    {
        get
        {
            return age;
        }

        set
        {
            age = value;
        }
    }
    public string Grade
    {
        get
        {
            return grade;
        }

        set
        {
            grade = value;
        }
    }
    public string Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
        }
    }
    public string CourseNum
    {
        get
        {
            return courseNum;
        }

        set
        {
            courseNum = value;
        }
    }
    public string CourseName
    {
        get
        {
            return courseName;
        }

        set
        {
            courseName = value;
        }
    }
    public string Profession
    {
        get
        {
            return profession;
        }

        set
        {
            profession = value;
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
