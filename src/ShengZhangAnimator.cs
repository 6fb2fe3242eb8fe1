/*
 * Plays a growth animation as a coroutine. The children of one parent appear one by one, while the
 * child with the same index under a second parent shows for one step and then hides. The busy flag
 * and the child lists belong to each instance. A second call on the same instance while an
 * animation is running only logs a message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物体生长动画（每个实例自己记录状态，几个动画可以同时进行）
/// </summary>
public class ShengZhangAnimator
{
    /// <summary> 为 true 时可以开始新的动画 </summary>
    bool m_Flog = true;

    List<GameObject> m_All = new List<GameObject>();
    List<GameObject> m_All001 = new List<GameObject>();

    /// <summary>
    /// 变换显示【解绑显示树段，替换杆子】：子物体一个一个出现，替换杆子跟着出现一步后隐藏
    /// </summary>
    public IEnumerator GuaBianShow(GameObject n_ObjParent, GameObject n_ObjParent001, float n_Time, bool n_Zheng)
    {
        if (m_Flog)
        {
            Debug.Log("开始生长动画");

            n_ObjParent.gameObject.transform.parent.gameObject.SetActive(true);
            n_ObjParent.gameObject.SetActive(true);
            n_ObjParent001.gameObject.SetActive(true);

            m_Flog = false;

            m_All.Clear();
            m_All001.Clear();

            foreach (Transform trans in n_ObjParent.transform)
            {
                m_All.Add(trans.gameObject);
                trans.gameObject.SetActive(false);
            }

            foreach (Transform trans in n_ObjParent001.transform)
            {
                m_All001.Add(trans.gameObject);
                trans.gameObject.SetActive(false);
            }

            // Children are paired by index, so the second parent needs at least as many children
            // as the first. With n_Zheng false the order is reversed; for 4 children the indexes
            // run 3, 2, 1, 0.
            for (int m = 0; m < m_All.Count; m++)
            {
                int index = n_Zheng ? m : m_All.Count - 1 - m;
                m_All[index].gameObject.SetActive(true);
                m_All001[index].gameObject.SetActive(true);

                yield return new WaitForSeconds(n_Time);

                m_All001[index].gameObject.SetActive(false);
            }

            m_Flog = true;
        }
        else
        {
            Debug.Log("对不起，动画播放正在进行");
        }
    }
}
