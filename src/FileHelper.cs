using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WXLLibs;

/// <summary>
/// Static file and folder helpers built on System.IO.
/// </summary>
public class FileHelper : MonoBehaviour {

    public FileHelper()
    {

    }
    #region 验证和文件相关的方法下面
    /// <summary>
    /// 检测文件是否存在
    /// </summary>
    /// <param name="m_Path"></param>
    /// <param name="m_HaveDo"></param>
    /// <param name="m_NotHaveDo"></param>
    public static void ChackFileExist(string m_Path,Action m_HaveDo, Action m_NotHaveDo)
    {
        // Exactly one of the two callbacks runs.
        if (!File.Exists(m_Path))
        {
            m_NotHaveDo();
        }
        else
        {
            m_HaveDo();
        }
    }
    /// <summary>
    /// 创建一个文件
    /// </summary>
    /// <param name="m_Path">文件创建的位置</param>
    public static void ChackFileExist(string m_Path)
    {
        if (!File.Exists(m_Path))
        {
            // File.Create returns an open FileStream, which is disposed at once so the file is not
            // left locked.
            File.Create(m_Path).Dispose();
        }
    }


    /// <summary>
    /// 检测一个文件夹下的文件数量
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static int CheakFileCount(string m_Path)
    {
        DirectoryInfo m_Info = new DirectoryInfo(m_Path);
        // Counts only files directly inside m_Path, not those in subfolders; a missing folder
        // throws DirectoryNotFoundException.
        int m_FIleNumber = m_Info.GetFiles().Length;
        Debug.Log(string.Format("检测文件夹{0}下文件的数量为：{1}", m_Path, m_FIleNumber));
        return m_FIleNumber;
    }
    /// <summary>
    /// 得到一个文件夹下的所有文件返回文件名字
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static List<string> CheakFileAllName(string m_Path)
    {
        List<string> m_DataList = new List<string>();

        // Directory.GetFiles gives full paths that include m_Path, so the list holds paths, not
        // bare names.
        string[] m_allFiles = Directory.GetFiles(m_Path);
        foreach (var temp in m_allFiles)
        {
            m_DataList.Add(temp);
        }
        return m_DataList;
    }


    /// <summary>
    /// 得到一个文件夹下的所有文件返回文件名字
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static List<string> CheakFileAllNameOnly(string m_Path)
    {
        List<string> m_DataList = new List<string>();
        string[] m_allFiles = Directory.GetFiles(m_Path);
        foreach (var temp in m_allFiles)
        {
            // Different extensions can give the same name, for example 'a.png' and 'a.txt' both
            // give 'a'.
            m_DataList.Add(GetPathDataName(temp));
            Debug.Log("得到的名字是:_"+ GetPathDataName(temp));
        }
        return m_DataList;
    }

    /// <summary>
    /// 获取一个路径下文件的名字，不带有组合的文件名字，多用于名字比较！
    /// </summary>
    /// <param name="m_Path"></param>
    /// <returns></returns>
    public static string GetPathDataName(string m_Path)
    {
        // For example 'dir/cat.mp3' gives 'cat'.
        return Path.GetFileNameWithoutExtension(m_Path);
    }

    /// <summary>
    /// 获取一个文件名的后缀名
    /// </summary>
    /// <param name="m_Name"></param>
    /// <returns></returns>
    public static string GetHouZhui(string m_Name)
    {
        // The result includes the dot: 'cat.mp3' gives '.mp3', and a name with no extension gives
        // an empty string.
        return Path.GetExtension(m_Name);
    }
    #endregion
    #region 还没有整理的方法放这里

    /// <summary>
    /// 查询文件夹，如果不存在的话创建
    /// </summary>
    /// <param name="path"></param>
    public static void CheckFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(path);
        }
    }
    #endregion
}
