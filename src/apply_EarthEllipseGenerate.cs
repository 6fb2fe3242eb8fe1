/*
 * Builds marker points on an ellipse in this object's local space and redraws them every frame as
 * a closed LineRenderer loop. With the defaults, x = −a cos i and y = −b sin i put i = 0 at (−50,
 * 0) and i = π/2 at (0, −30).
 */
using UnityEngine;
using System.Collections.Generic;
public class apply_EarthEllipseGenerate : MonoBehaviour
{
    [SerializeField]
    public List<Transform> pointList;
    LineRenderer lineRenderer;
    public float a = 50;
    public float b = 30;
    public float nodeCount = 10;
    public float angle = 360;

    void Awake()
    {
        pointList = new List<Transform>();
        CreatePoints();
    }

    void Update()
    {
        DrawLine();
    }

    void CreatePoints()
    {
        float jiaodu = angle * Mathf.Deg2Rad;
        float avgAngle = jiaodu / nodeCount;
        for (float i = 0; i <= jiaodu; i += avgAngle)
        {
            float x1 = -a * Mathf.Cos(i);
            float y1 = -b * Mathf.Sin(i);
            GameObject obj = new GameObject();
            obj.transform.SetParent(transform);
            obj.transform.localPosition = new Vector3(x1, y1, 0);
            // The points stay children, so the loop follows this object.
            pointList.Add(obj.transform);
        }
    }

    void DrawLine()
    {
        lineRenderer = GetComponent<LineRenderer>();
        if (lineRenderer == null)
        {
            return;
        }

        lineRenderer.SetVertexCount(pointList.Count + 1);
        for (int i = 0; i < pointList.Count; i++)
        {
            lineRenderer.SetPosition(i, pointList[i].position);
        }
        // An extra vertex repeats the first point to close the loop.
        lineRenderer.SetPosition(pointList.Count, pointList[0].position);
    }
}
