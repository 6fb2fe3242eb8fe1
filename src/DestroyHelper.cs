using UnityEngine;

/// <summary>
/// Static wrappers for Destroy and DontDestroyOnLoad; the latter also sets the object's active
/// state.
/// </summary>
public class DestroyHelper : MonoBehaviour {

	public DestroyHelper()
    {

    }
    public static void DestroyObject(GameObject m_Obj)
    {
        Destroy(m_Obj);
    }

    public static void NotDestroyObject(GameObject m_Obj,bool m_IsShow)
    {
        DontDestroyOnLoad(m_Obj);
        m_Obj.gameObject.SetActive(m_IsShow);
    }
}
