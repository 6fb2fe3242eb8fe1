/*
 * Raycasts a mouse release or a single-touch press from the main camera into the 3D physics scene
 * and passes the hit object to a callback.
 */
using System;
using UnityEngine;
using WXLLibs;

public class BoxBtnHelper : MonoBehaviour
{

    /// <summary>
    /// 进行按钮的点击
    /// </summary>
    /// <param name="m_Do"></param>
    public static void BoxBtnDo(Action<GameObject> m_Do)
    {
        // Mouse picking runs only while no finger touches the screen; MobilePick runs every time
        // but returns unless exactly one touch is present.
        if (Input.touchCount == 0)
        {
            MousePick(m_Do);
        }
        MobilePick(m_Do);
    }
    /// <summary>
    /// 电脑上运行的点击事件
    /// </summary>
    /// <param name="m_Do"></param>
    static  void MousePick(Action<GameObject> m_Do)
    {
        if (Input.GetMouseButtonUp(0))//检测所触摸到的物体
        {
            // Only objects with 3D colliders are hit, and Camera.main must exist.
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(r, out hit))
            {
                m_Do(hit.transform.gameObject);
            }
        }
    }
    /// <summary>
    /// 手机上运行的点击事件
    /// </summary>
    /// <param name="m_Do"></param>
    static void MobilePick(Action<GameObject> m_Do)
    {
        if (Input.touchCount != 1)
        {
            return;
        }
        // Fires on the touch's first frame, unlike the mouse path, which waits for the button
        // release.
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            RaycastHit outInfo;
            // 创建一条射线穿过摄像机
            Ray ray = Camera.main.ScreenPointToRay((Vector2)Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out outInfo))
            {
                Debuger.Log("我们点击的物体的名字：" + outInfo.transform.name);
                m_Do(outInfo.transform.gameObject);
            }
        }
    }
}
