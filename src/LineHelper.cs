/*
 * Builds line drawings from empty child objects used as vertices and LineRenderers that join them.
 * InitVertex adds children, AssignmentArrayUseOneObj collects them in child order, and
 * DrawLineUseVertex joins neighbouring vertices. DrawLine joins two given objects with a set
 * width.
 */
using UnityEngine;

/// <summary>
/// 画线助手：顶点是物体，线是 LineRenderer
/// </summary>
public static class LineHelper
{
    /// <summary>
    /// 在父物体下补充 count 个顶点
    /// </summary>
    public static void InitVertex(GameObject parent, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each name uses the current child count, so with 3 existing children the new vertices
            // are named Vertex3, Vertex4 and so on.
            GameObject vertex = new GameObject("Vertex" + parent.transform.childCount);
            vertex.transform.SetParent(parent.transform, false);
        }
    }

    /// <summary>
    /// 父物体的子物体按顺序放进数组
    /// </summary>
    public static GameObject[] AssignmentArrayUseOneObj(GameObject parent)
    {
        GameObject[] allChild = new GameObject[parent.transform.childCount];
        for (int i = 0; i < allChild.Length; i++)
        {
            allChild[i] = parent.transform.GetChild(i).gameObject;
        }
        return allChild;
    }

    /// <summary>
    /// 第 i 条线连接第 i 个和第 i+1 个顶点
    /// </summary>
    public static void DrawLineUseVertex(GameObject[] vertex, LineRenderer[] line)
    {
        for (int i = 0; i < line.Length && i + 1 < vertex.Length; i++)
        {
            line[i].positionCount = 2;
            line[i].SetPosition(0, vertex[i].transform.position);
            line[i].SetPosition(1, vertex[i + 1].transform.position);
        }
    }

    /// <summary>
    /// 两个物体之间画线
    /// </summary>
    public static void DrawLine(LineRenderer line, GameObject start, GameObject end, float width)
    {
        line.positionCount = 2;
        line.startWidth = width;
        line.endWidth = width;
        line.SetPosition(0, start.transform.position);
        line.SetPosition(1, end.transform.position);
    }
}
