/*
 * Downloads one file at a time on a background thread and can resume. Bytes go to a temp file, a
 * later download of the same name asks the server for the rest starting at the temp file's length,
 * and a finished file is moved to its final name. OnlyDown first stops any running download
 * through Close, then starts DownFile. The threads share only the volatile stop flag and progress
 * value, which the main thread reads through GetShowProgress. Instance finds or creates a
 * GameManager object and keeps the manager under it across scene loads.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

/// <summary>
/// 断点续传下载：在后台线程里下载到临时文件（名字.temp），中断后再下载时从临时文件的长度接着下，
/// 下载完改名为正式文件（名字.mp4）
/// </summary>
public class DuanDianXuChuanManager : MonoBehaviour
{
    static DuanDianXuChuanManager m_Instance;
    /// <summary>
    /// 单例，放在不销毁的"GameManager"下
    /// </summary>
    public static DuanDianXuChuanManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject m_Parent = GameObject.Find("GameManager");
                if (m_Parent == null)
                {
                    m_Parent = new GameObject("GameManager");
                    DontDestroyOnLoad(m_Parent);
                }
                GameObject m_Obj = GameObject.Find("DuanDianXuChuanManager");
                if (m_Obj == null)
                {
                    m_Obj = new GameObject("DuanDianXuChuanManager");
                }
                m_Obj.transform.parent = m_Parent.transform;
                m_Instance = m_Obj.GetComponent<DuanDianXuChuanManager>();
                if (m_Instance == null)
                {
                    m_Instance = m_Obj.AddComponent<DuanDianXuChuanManager>();
                }
                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
        }
    }

    Thread m_Thread;
    /// <summary> 为true时下载线程停止（临时文件保留，下次续传） </summary>
    volatile bool m_IsStop;
    /// <summary> 下载进度（0-100） </summary>
    volatile float m_Progress;

    /// <summary>
    /// 显示的进度（0-100），下载完成为100
    /// </summary>
    public int GetShowProgress()
    {
        // The cast truncates, so 99.9 shows as 99; the value reaches 100 only after the move to
        // the final name succeeds.
        return (int)m_Progress;
    }

    /// <summary>
    /// 下载m_Url：临时文件 m_TempPath/m_FileName.m_TempExt，完成后为 m_SavePath/m_FileName.m_Ext；
    /// 例如 OnlyDown(url, "ShuXueMiDu0", 路径, 路径, "temp", "mp4") 得到 路径/ShuXueMiDu0.mp4
    /// </summary>
    public void OnlyDown(string m_Url, string m_FileName, string m_SavePath, string m_TempPath, string m_TempExt, string m_Ext)
    {
        // Gives any earlier thread up to 2 seconds to see the stop flag and close its temp file
        // before the new thread opens it.
        Close();
        m_IsStop = false;
        m_Progress = 0;
        string m_TempFile = m_TempPath + "/" + m_FileName + "." + m_TempExt;
        string m_SaveFile = m_SavePath + "/" + m_FileName + "." + m_Ext;
        // The paths are built here and captured by the lambda, so this thread keeps its own paths
        // even if OnlyDown is called again.
        m_Thread = new Thread(() => DownFile(m_Url, m_TempFile, m_SaveFile));
        m_Thread.IsBackground = true;
        m_Thread.Start();
    }

    void DownFile(string m_Url, string m_TempFile, string m_SaveFile)
    {
        try
        {
            // OpenOrCreate keeps an existing temp file so its length marks where to resume; a new
            // file has length 0 and requests the whole file.
            using (FileStream m_File = new FileStream(m_TempFile, FileMode.OpenOrCreate, FileAccess.Write))
            {
                // 已经下载的长度，从这里接着下载
                long m_FileLength = m_File.Length;
                HttpWebRequest m_Request = (HttpWebRequest)WebRequest.Create(m_Url);
                if (m_FileLength > 0)
                {
                    // AddRange(n) sends "Range: bytes=n-", so 5,000,000 bytes already on disk ask
                    // for everything from byte 5,000,000 onward.
                    m_Request.AddRange(m_FileLength);
                }
                using (HttpWebResponse m_Response = (HttpWebResponse)m_Request.GetResponse())
                {
                    // 服务器不支持续传时返回整个文件，从头写
                    if (m_Response.StatusCode != HttpStatusCode.PartialContent)
                    {
                        m_FileLength = 0;
                        m_File.SetLength(0);
                    }
                    // Total is the bytes kept plus this response's length; for example 5,000,000 +
                    // 3,000,000 = 8,000,000, and after 1,000,000 more bytes the progress is
                    // 6,000,000 * 100 / 8,000,000 = 75.
                    long m_TotalLength = m_FileLength + m_Response.ContentLength;
                    // Writes continue after the kept bytes; after a full restart this position is
                    // 0.
                    m_File.Seek(m_FileLength, SeekOrigin.Begin);
                    using (Stream m_Stream = m_Response.GetResponseStream())
                    {
                        byte[] m_Buffer = new byte[16 * 1024];
                        int m_Length = m_Stream.Read(m_Buffer, 0, m_Buffer.Length);
                        // The stop flag is checked between reads of up to 16 KB, so a stop takes
                        // effect after at most one more write; an empty body ends the loop at
                        // once.
                        while (m_Length > 0 && !m_IsStop)
                        {
                            m_File.Write(m_Buffer, 0, m_Length);
                            m_FileLength += m_Length;
                            // A response with no known length reports -1, so progress stays at 0
                            // until the final 100.
                            if (m_Response.ContentLength > 0)
                            {
                                m_Progress = m_FileLength * 100f / m_TotalLength;
                            }
                            m_Length = m_Stream.Read(m_Buffer, 0, m_Buffer.Length);
                        }
                    }
                }
            }
            // A stopped download keeps its temp file for a later resume and is not renamed.
            if (m_IsStop)
            {
                Debug.Log("下载暂停：" + m_TempFile);
                return;
            }
            // This runs after the using block has closed the temp file. File.Move fails when the
            // target exists, so an older finished copy is deleted first.
            if (File.Exists(m_SaveFile))
            {
                File.Delete(m_SaveFile);
            }
            File.Move(m_TempFile, m_SaveFile);
            m_Progress = 100;
            Debug.Log("下载完成：" + m_SaveFile);
        }
        catch (Exception e)
        {
            // Any network or file error is only logged; the temp file keeps what was written, so a
            // later OnlyDown resumes from there.
            Debug.Log("下载出错：" + m_Url + "--" + e.Message);
        }
    }

    /// <summary>
    /// 停止正在进行的下载（等它关闭临时文件），下次下载同一个文件时续传
    /// </summary>
    public void Close()
    {
        m_IsStop = true;
        if (m_Thread != null && m_Thread.IsAlive)
        {
            // Join waits at most 2 seconds; the reference is cleared whether or not the thread has
            // ended by then.
            m_Thread.Join(2000);
        }
        m_Thread = null;
    }

    void OnDestroy()
    {
        // Stops the thread when the object is destroyed, leaving the temp file for a later resume.
        Close();
    }
}
