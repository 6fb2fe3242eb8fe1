/// <summary>
/// 查询的表：选课表、课程表、学生表
/// </summary>
public enum CourseInFo
{
    ChoiceCourseInfo,//选课表
    CourseInfo,//课程表
    StudentInfo,//学生表
}
