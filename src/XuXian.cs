/*
 * While the object is enabled, copies of m_Zi are added under the same parent, one every
 * m_ShowTime seconds and m_Mount in all. Each copy sits m_Distance higher in local Y than the one
 * before, so m_Zi at y 0 with distance 0.5 and count 3 gives copies at 0.5, 1.0 and 1.5. At the
 * same time the m_ObjShow objects are hidden for m_passTime seconds and then shown. Disabling
 * stops both coroutines, destroys the copies and hides m_ObjShow again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class XuXian : MonoBehaviour {

    public GameObject m_Zi;
    public int m_Mount;
    public float m_Distance;
    public float m_ShowTime;
    private float m_FlogDistance;
    private float m_TempY;

    private IEnumerator m_IEObjSHow;

    private List<GameObject> m_AllXuXian = new List<GameObject>();

    public float m_passTime;

    public GameObject[] m_ObjShow;

    private void OpenXuXian()
    {
        
        m_IEObjSHow = ShowXuXian();
        StartCoroutine(m_IEObjSHow);
    }
    private void CloseXuXian()
    {
        XuXianClearn();

    }

    IEnumerator ShowXuXian()
    {
        // On every enable the stacking restarts from m_Zi's own height, because m_TempY still
        // holds the height of the last copy from the previous run.
        m_TempY = m_Zi.transform.localPosition.y;
        for (int i = 0; i < m_Mount; i++)
        {
            
            yield return new WaitForSeconds(m_ShowTime);
            GameObject obj = Instantiate(m_Zi);
            obj.transform.parent = m_Zi.transform.parent;
            obj.transform.localPosition = new Vector3(m_Zi.transform.localPosition.x, m_TempY + m_Distance, m_Zi.transform.localPosition.z);
            obj.transform.localRotation = m_Zi.transform.localRotation;
            obj.transform.localScale = m_Zi.transform.localScale;
            m_TempY = m_TempY + m_Distance;
            m_AllXuXian.Add(obj);
        }
    }
    private void XuXianClearn()
    {
        foreach (GameObject item in m_AllXuXian)
        {
            DestroyObject(item);
        }
        m_AllXuXian.Clear();
    }

    IEnumerator ObjShow(float _Time)
    {
        SetObjActive(false);
        yield return new WaitForSeconds(_Time);
        SetObjActive(true);
    }

    private void SetObjActive(bool _Open)
    {
        if (m_ObjShow!=null)
        {
            foreach (GameObject item in m_ObjShow)
            {
                item.gameObject.SetActive(_Open);
            }
        }
    }

    private void OnEnable()
    {
        OpenXuXian();
        // The coroutine is started by name so that OnDisable can stop it with
        // StopCoroutine("ObjShow").
        StartCoroutine("ObjShow", m_passTime);
    }

    private void OnDisable()
    {
        // The spawning coroutine is stopped before the clear, so no copy is added after it.
        StopCoroutine(m_IEObjSHow);
        CloseXuXian();
        StopCoroutine("ObjShow");
        SetObjActive(false);
    }
}
