/*
 * During Awake, collects this object's direct children, in hierarchy order, into a new pointList;
 * grandchildren are not included.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 路点生成：Awake 时把子物体按层级顺序放进 pointList，供电子沿路点循环移动
/// </summary>
public class AssDianGongDianZi_wayPointsGenerate : MonoBehaviour
{
    public List<Transform> pointList;//存储路点的列表

    void Awake()
    {
        pointList = new List<Transform>();
        foreach (Transform point in transform)
        {
            pointList.Add(point);
        }
    }
}
