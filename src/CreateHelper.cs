/*
 * Creates GameObjects, loads prefabs and loads AudioClips from Resources.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateHelper : MonoBehaviour {

    /// <summary>
    /// 见宠吐槽文件夹下的声音文件创建声音对象要加载的声音
    /// </summary>
    /// <param name="m_Path"></param>
    /// <param name="m_ResourcesPath"></param>
    /// <param name="m_HouZhui"></param>
    public static void CreatSoundObj(string m_Path, string m_ResourcesPath,string m_HouZhui)
    {
        // Names come back with directory and extension removed. For example 'bark.ogg' becomes
        // 'bark', whose extension is empty, so it passes the check for any non-empty m_HouZhui and
        // gets an object 'bark' with the clip at m_ResourcesPath + "/bark".
        List<string> m_AllName = FileHelper.CheakFileAllNameOnly(m_Path);
        foreach (var temp in m_AllName)
        {
            if (FileHelper.GetHouZhui(temp) != "."+ m_HouZhui )
            {
                GameObject m_tempObj = GetObjByCreat(temp + "");
                m_tempObj.AddComponent(typeof(AudioSource));
                m_tempObj.GetComponent<AudioSource>().clip = GetAudioClip(m_ResourcesPath + "/" + temp + "");
            }
        }
    }

    /// <summary>
    /// The new object is placed in the active scene.
    /// </summary>
    public static GameObject GetObjByCreat(string m_Name)
    {
        GameObject m_GO = new GameObject(m_Name);
        return m_GO;
    }

    public static GameObject GetObjByResources(string m_PathName)
    {
        GameObject m_GO = Instantiate(Resources.Load(m_PathName)) as GameObject;
        return m_GO;
    }

    public static AudioClip GetAudioClip(string m_PathName)
    {
        AudioClip m_AC = Resources.Load(m_PathName) as AudioClip;
        return m_AC;
    }
}
