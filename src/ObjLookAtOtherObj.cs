/*
 * Keeps every object in m_AllObj turned toward m_BeiLookObj each frame, and leaves them as they
 * are while it is unset.
 */
using UnityEngine;

public class ObjLookAtOtherObj : MonoBehaviour
{
    public GameObject[] m_AllObj;
    public GameObject m_BeiLookObj;

    private void Update()
    {
        foreach (var item in m_AllObj)
        {
            if (m_BeiLookObj != null)
            {
                item.transform.LookAt(m_BeiLookObj.transform);
            }
        }
    }
}
