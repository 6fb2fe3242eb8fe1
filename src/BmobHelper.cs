/*
 * Looks up a course's asset-bundle file address in the Bmob table BmobFileData. SetURL takes a
 * copy of DownCourse, clears IsDownload and asks for one row with a matching CourseName. The
 * callback stores the file's URL, then sets both BmobDataBaseHelper.isDownload and IsDownload for
 * callers to poll. An error, an empty result or a row without a file leaves both flags as they
 * were.
 */
using UnityEngine;
using cn.bmob.api;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.exception;

/// <summary>
/// Bmob助手：在Bmob的课程表里查找要下载的课程，得到它的文件地址
/// </summary>
public class BmobHelper
{
    /// <summary>
    /// 课程表（行为BmobFileData：Assetbundle文件、CourseName、Version）
    /// </summary>
    static string m_TableName = "BmobFileData";

    static BmobHelper m_Instance;
    public static BmobHelper Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new BmobHelper();
            }
            return m_Instance;
        }
    }

    static bool m_IsDownload = false;
    static string m_DownCourse = string.Empty;

    /// <summary> 找到下载地址后为true，使用者开始下载时置回false </summary>
    public static bool IsDownload
    {
        get { return m_IsDownload; }
        set { m_IsDownload = value; }
    }
    /// <summary> 要下载的课程名 </summary>
    public static string DownCourse
    {
        get { return m_DownCourse; }
        set { m_DownCourse = value; }
    }
    /// <summary> 下载地址 </summary>
    public static string URL = string.Empty;

    /// <summary>
    /// 查找课程DownCourse的文件地址；找到后设置URL和IsDownload（回调在下一帧）
    /// </summary>
    public void SetURL(BmobUnity m_Bmob)
    {
        string m_Course = DownCourse;
        // Cleared before the query, so a caller polling IsDownload does not start on the previous
        // course's URL while this query is pending.
        IsDownload = false;
        BmobQuery m_Query = new BmobQuery();
        m_Query.WhereEqualTo("CourseName", m_Course);
        m_Query.Limit(1);
        m_Bmob.Find<BmobFileData>(m_TableName, m_Query, (QueryCallbackData<BmobFileData> m_Resp, BmobException m_Exception) =>
        {
            if (m_Exception != null)
            {
                Debug.Log("查询课程失败：" + m_Exception.Message);
                return;
            }
            if (m_Resp.results.Count == 0 || m_Resp.results[0].Assetbundle == null)
            {
                Debug.Log("没有找到课程：" + m_Course);
                return;
            }
            // 查询期间又选了别的课程时，这个结果不再使用
            if (DownCourse != m_Course)
            {
                return;
            }
            URL = m_Resp.results[0].Assetbundle.url;
            Debug.Log("得到的下载地址为：" + URL);
            BmobDataBaseHelper.isDownload = true;
            IsDownload = true;
        });
    }
}
