/*
 * Static helpers that switch GameObjects on and off in bulk.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class CommmnTools : MonoBehaviour
{

    public static void LunBo(GameObject[] m_Obj, float m_Time)
    {
        // Hides every object, then activates only the one at index 0, because indx stays 0 for the
        // whole loop; an empty array leaves everything unchanged.
        AllGameObjCloseOrOpen(m_Obj, false);
        int indx = 0;
        for (int i = 0; i < m_Obj.Length; i++)
        {
            if (i == indx)
            {
                m_Obj[indx].gameObject.SetActive(true);
            }
        }
    }

    public static void AllGameObjCloseOrOpen(GameObject[] m_Obj, bool m_Is)
    {
        foreach (GameObject obj in m_Obj)
        {
            obj.gameObject.SetActive(m_Is);
        }
    }


    /// <summary>
    /// 
    /// 隐藏将一个物体的所以子物体
    /// 
    /// </summary>
    public static void OneObjAllChildCloseOrOpen(GameObject m_Obj, bool m_IsDo)
    {
        // Only direct children are switched. Deeper descendants keep their own active flag but
        // still follow their parent's visibility in the hierarchy.
        foreach (Transform child in m_Obj.transform)
        {
            child.gameObject.SetActive(m_IsDo);
        }
    }
}
