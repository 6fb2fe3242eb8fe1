/*
 * Reveals the children of parent objects one at a time as coroutines, waiting n_Time seconds
 * between steps, in child order or in reverse. Every method stores the children in shared static
 * lists, hides them, then switches them back on step by step. The GuaBianShow overloads also show
 * the matching child of each companion parent for one step, and ShowObjHaveBian gives each child a
 * highlight material for one step. A static flag makes a call that starts while another runs only
 * log a message. The methods must be run through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WXLLibs;


/// <summary>
/// 物体生长动画演示
/// </summary>
public class ShengZhangHelper : MonoBehaviour
{
    /// <summary>
    /// Busy flag shared by all four coroutines: true when idle, set false before the children are
    /// collected, and true again only after the last step's wait. A coroutine stopped midway leaves
    /// it false, and later calls then only log.
    /// </summary>
    static bool m_Flog = true;

    /// <summary>
    /// Children of the first parent, in transform order. The list is refilled on every call, so it
    /// holds only the latest run; m_All001 and m_All003 hold the second and third parents'
    /// children.
    /// </summary>
    static List<GameObject> m_All = new List<GameObject>();
    static List<GameObject> m_All001 = new List<GameObject>();
    static List<GameObject> m_All003 = new List<GameObject>();


    /// <summary>
    /// 变换显示【解绑显示树段，替换杆子1，替换杆子2】
    /// </summary>
    public static IEnumerator GuaBianShow(GameObject n_ObjParent, GameObject n_ObjParent001, GameObject n_ObjParent002, float n_Time, bool n_Zheng)
    {
        if (m_Flog)
        {
            Debuger.Log("开始生长动画");

            // Only the immediate parent of n_ObjParent is activated here; the parents themselves
            // are switched on next so their children can show once re-enabled.
            n_ObjParent.gameObject.transform.parent.gameObject.SetActive(true);

            n_ObjParent.gameObject.SetActive(true);
            n_ObjParent001.gameObject.SetActive(true);
            n_ObjParent002.gameObject.SetActive(true);


            //先关闭物体
            m_Flog = false;

            //清空链表
            if (m_All != null)
            {
                m_All.Clear();
            }

            if (m_All001 != null)
            {
                m_All001.Clear();
            }

            if (m_All003 != null)
            {
                m_All003.Clear();
            }


            // Each child is hidden as it is stored, so nothing in the groups shows until the loop
            // below turns it on.
            foreach (Transform trans in n_ObjParent.transform)
            {
                //保存所有物体
                m_All.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }

            foreach (Transform trans in n_ObjParent001.transform)
            {
                //保存所有物体
                m_All001.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }

            foreach (Transform trans in n_ObjParent002.transform)
            {
                //保存所有物体
                m_All003.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }


            // The loop count comes from m_All alone, and the same index picks from the other two
            // lists, so each companion parent needs at least as many children as n_ObjParent.
            if (n_Zheng)
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m].gameObject.SetActive(true);
                    m_All001[m].gameObject.SetActive(true);
                    m_All003[m].gameObject.SetActive(true);

                    // The main child stays on, while its companions are visible only for this
                    // wait. With 3 children and n_Time 0.5, companion i shows from 0.5·i to
                    // 0.5·(i+1) seconds, and all are hidden at 1.5 s.
                    yield return new WaitForSeconds(n_Time);

                    m_All001[m].gameObject.SetActive(false);
                    m_All003[m].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    // Reverse order: with 4 children, m = 0..3 picks indices 3, 2, 1, 0.
                    m_All[m_All.Count - 1 - m].gameObject.SetActive(true);
                    m_All001[m_All.Count - 1 - m].gameObject.SetActive(true);
                    m_All003[m_All.Count - 1 - m].gameObject.SetActive(true);

                    yield return new WaitForSeconds(n_Time);

                    m_All001[m_All.Count - 1 - m].gameObject.SetActive(false);
                    m_All003[m_All.Count - 1 - m].gameObject.SetActive(false);
                }
            }

            // Reached only after the final wait; with no children the loops are skipped and the
            // flag is reset without any wait.
            m_Flog = true;
        }
        else
        {
            // Another run holds the flag, so this call changes no object and ends at once.
            Debuger.Log("对不起，动画播放正在进行");
        }
    }

    /// <summary>
    /// 变换显示【解绑显示树段，替换杆子】
    /// </summary>
    public static IEnumerator GuaBianShow(GameObject n_ObjParent, GameObject n_ObjParent001, float n_Time, bool n_Zheng)
    {
        if (m_Flog)
        {
            Debuger.Log("开始生长动画");

            n_ObjParent.gameObject.transform.parent.gameObject.SetActive(true);

            n_ObjParent.gameObject.SetActive(true);
            n_ObjParent001.gameObject.SetActive(true);


            //先关闭物体
            m_Flog = false;

            //清空链表
            if (m_All != null)
            {
                m_All.Clear();
            }

            if (m_All001 != null)
            {
                m_All001.Clear();
            }


            foreach (Transform trans in n_ObjParent.transform)
            {
                //保存所有物体
                m_All.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }

            foreach (Transform trans in n_ObjParent001.transform)
            {
                //保存所有物体
                m_All001.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }



            // Same steps as the three-parent overload, with one companion list; n_ObjParent001
            // needs at least as many children as n_ObjParent.
            if (n_Zheng)
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m].gameObject.SetActive(true);
                    m_All001[m].gameObject.SetActive(true);

                    yield return new WaitForSeconds(n_Time);

                    m_All001[m].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m_All.Count - 1 - m].gameObject.SetActive(true);
                    m_All001[m_All.Count - 1 - m].gameObject.SetActive(true);

                    yield return new WaitForSeconds(n_Time);

                    m_All001[m_All.Count - 1 - m].gameObject.SetActive(false);
                }
            }

            m_Flog = true;
        }
        else
        {
            Debuger.Log("对不起，动画播放正在进行");
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public static IEnumerator Show(GameObject n_ObjParent, float n_Time, bool n_Zheng)
    {
        //只能一个一个出现
        if (m_Flog)
        {
            //先关闭物体
            m_Flog = false;

            //清空链表
            if (m_All != null)
            {
                m_All.Clear();
            }


            foreach (Transform trans in n_ObjParent.transform)
            {
                //保存所有物体
                m_All.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }


            if (n_Zheng)
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m].gameObject.SetActive(true);
                    // Waits after every child, the last one included. With 3 children and n_Time
                    // 0.5, they appear at 0, 0.5 and 1.0 s, and the flag is reset at 1.5 s.
                    yield return new WaitForSeconds(n_Time);
                }
            }
            else
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m_All.Count - 1 - m].gameObject.SetActive(true);
                    yield return new WaitForSeconds(n_Time);
                }
            }

            m_Flog = true;
        }
        else
        {
            Debuger.Log("对不起，动画播放正在进行");
        }
    }

    /// <summary>
    /// 显示物体，有一个扫过线
    /// </summary>
    public static IEnumerator ShowObjHaveBian(GameObject n_ObjParent, float n_Time, bool n_Zheng, Material n_BaseMaterial, Material n_ShowMaterial)
    {
        //只能一个一个出现
        if (m_Flog)
        {
            //先关闭物体
            m_Flog = false;

            //清空链表
            if (m_All != null)
            {
                m_All.Clear();
            }


            foreach (Transform trans in n_ObjParent.transform)
            {
                //保存所有物体
                m_All.Add(trans.gameObject);
                //隐藏所有物体
                trans.gameObject.SetActive(false);
            }


            if (n_Zheng)
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m].gameObject.SetActive(true);
                    // Each child must carry a MeshRenderer. The highlight material stays only for
                    // this step's wait before the base material is put back, so every revealed
                    // child ends with n_BaseMaterial whatever it had before.
                    m_All[m].gameObject.GetComponent<MeshRenderer>().material = n_ShowMaterial;

                    yield return new WaitForSeconds(n_Time);

                    m_All[m].gameObject.GetComponent<MeshRenderer>().material = n_BaseMaterial;
                }
            }
            else
            {
                for (int m = 0; m < m_All.Count; m++)
                {
                    m_All[m_All.Count - 1 - m].gameObject.SetActive(true);
                    m_All[m_All.Count - 1 - m].gameObject.GetComponent<MeshRenderer>().material = n_ShowMaterial;

                    yield return new WaitForSeconds(n_Time);

                    m_All[m_All.Count - 1 - m].gameObject.GetComponent<MeshRenderer>().material = n_BaseMaterial;
                }
            }

            m_Flog = true;
        }
        else
        {
            Debuger.Log("对不起，动画播放正在进行");
        }
    }
}
