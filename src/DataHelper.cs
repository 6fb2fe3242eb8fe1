using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores and reloads CataLogDebugData through SaveHelper, using the key MainData for the book list
/// and each id as the key for its data.
/// </summary>
public class DataHelper : MonoBehaviour {

    public static void SaveData()
    {
        SaveHelper.SaveString("MainData" , CataLogDebugData.GetBookList());
        foreach (var temp in CataLogDebugData.m_IdVsData.Keys)
        {
            SaveHelper.SaveString(temp, CataLogDebugData.m_IdVsData[temp]);
        }
    }



    public static void GetData()
    {
        CataLogDebugData.SetBookList( SaveHelper.GetString("MainData"));
        // When the book list is non-empty, each textbookId in it names a saved entry that is read
        // back under that id.
        if (CataLogDebugData.GetBookList() != string.Empty)
        {
            List<string> m_Names = JosnHelper.GetDataByName(SaveHelper.GetString("MainData"), "textbookId");
            foreach (var temp in m_Names)
            {
                CataLogDebugData.m_IdVsData.Add(temp, SaveHelper.GetString(temp));
            }
        }

    }
}
