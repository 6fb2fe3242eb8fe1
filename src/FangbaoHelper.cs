using System;
using UnityEngine;

/// <summary>
/// Cooldown gate: Do runs the action only when open, then stays closed until TheUpdate has added up
/// m_FangBaoTime seconds. TheUpdate is not a Unity message, so its owner must call it every frame.
/// </summary>
public class FangbaoHelper : MonoBehaviour
{

    private float m_PassTime;
    public float m_FangBaoTime;
    private bool m_Flag = true;

    public void Do(Action _Do)
    {
        if (m_Flag)
        {
            m_Flag = false;
            _Do();
        }
    }

    public void TheUpdate()
    {
        if (!m_Flag)
        {
            m_PassTime += Time.deltaTime;
            if (m_PassTime >= m_FangBaoTime)
            {
                m_PassTime = 0f;
                m_Flag = true;
            }
        }
    }
}
