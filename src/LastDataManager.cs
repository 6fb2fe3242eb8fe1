/*
 * Keeps a linear history of string snapshots with a cursor, working like back and forward
 * navigation. SaveData appends after the cursor and discards any entries ahead of it;
 * GetTheLastData and GetNextData move the cursor one step within bounds and return the entry
 * there. The single instance is found or created under a "GameManager" object that survives scene
 * loads.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;

//===========================================================LastDataManager
public class LastDataManager : MonoBehaviour {

    static LastDataManager m_Instance;

    private Dictionary<int, string> m_AllData;

    private int m_Index;

    private int m_AllDataCount;

    public static LastDataManager Instance {
        get {
			// Creates GameManager, kept across loads, and a _LastDataManager child when missing,
			// and reuses any LastDataManager already on that child.
			if(m_Instance == null) {
				GameObject father = GameObject.Find("GameManager");
				if(father == null) {
					father = new GameObject("GameManager");
					DontDestroyOnLoad(father);
				}

				GameObject LastDataManager = GameObject.Find("_LastDataManager");
				if(LastDataManager == null) {
					LastDataManager = new GameObject("_LastDataManager");
					LastDataManager.transform.parent = father.transform;
				}
				m_Instance = LastDataManager.GetComponent<LastDataManager>();
				if(m_Instance == null) {
					m_Instance = LastDataManager.AddComponent<LastDataManager>();
				}
			}
            return m_Instance;
        }
    }

    /// <summary>
    /// 记录行为轨迹
    /// </summary>
    public LastDataManager() {
        // Runs when Unity creates the component, leaving an empty history with the cursor at -1.
        WxlDebug.Debu.Log("记录行为轨迹LastDataManager初始化");
        if (m_AllData == null) {
            m_AllData = new Dictionary<int, string>();
        }
        m_AllData.Clear();
        m_Index = -1;
        m_AllDataCount = 0;
    }



    /// <summary>
    /// 保存当前数据
    /// </summary>
    /// <param name="_Data">保存数据</param>
    public void SaveData(string _Data) {
        if (m_AllData != null) {
            // When the cursor sits behind the newest entry the later ones are dropped: entries
            // 0..4 with cursor 2 remove 3 and 4, then the new data goes in at 3 and the count
            // becomes 4.
            if (m_Index + 1 < m_AllData.Count) {
                WxlDebug.Debu.Log("清除", m_Index, "之后的数据，建立新的数据");
                for (int i = m_Index + 1; i < m_AllDataCount; i++) {
                    m_AllData.Remove(i);
                }
            }
            m_Index++;
            m_AllDataCount = m_Index + 1;
            m_AllData.Add(m_Index, _Data);
        }
    }

    /// <summary>
    /// 得到上一个数据
    /// </summary>
    /// <returns></returns>
    public string GetTheLastData() {
        // The cursor stops at 0; with nothing saved yet it is -1 and the dictionary lookup throws
        // KeyNotFoundException.
        if (m_Index > 0) {
            m_Index--;
        }
        WxlDebug.Debu.Log("当前数据：", m_Index, m_AllData[m_Index]);
        return m_AllData[m_Index];
    }

    /// <summary>
    /// 得到下一页数据
    /// </summary>
    /// <returns></returns>
    public string GetNextData() {
        // The cursor stops at the newest entry, so repeated calls keep returning it.
        if (m_Index < m_AllDataCount - 1) {
            m_Index++;
        }
        WxlDebug.Debu.Log("当前数据：", m_Index, m_AllData[m_Index]);
        return m_AllData[m_Index];
    }

    void OnDestroy() {
        // Clearing the static lets the next Instance access find or build a new component.
        m_Instance = null;
    }
}
//===========================================================LastDataManager
