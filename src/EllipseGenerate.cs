/*
 * Creates child points along an ellipse in the local XZ plane during Awake. Each frame, it feeds
 * their world positions to a LineRenderer, repeating the first point at the end to close the loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class EllipseGenerate : MonoBehaviour {

	[SerializeField]
	public List<Transform> pointList;
	public float a = 50;
	public float b = 30;
	public float nodeCount = 10;
    public float angle=360;

	LineRenderer lineRenderer;

	void Awake () {
		pointList = new List<Transform> ();
		CreatePoints ();
}
void Update () {
		DrawLine ();
	}

	void CreatePoints(){
        float radian = angle * Mathf.Deg2Rad;//角度为度
        // Example: angle 360 and nodeCount 10 give a step of about 0.628 rad. Points are placed at
        // x = a·cos(i), z = b·sin(i) for each i from 0 while i stays at or below 2π.
        float interval = radian / nodeCount;         
        for (float i = 0; i <=radian; i += interval)
        {
            //椭圆函数
            float x = a * Mathf.Cos(i);
            float y = b * Mathf.Sin(i);

            GameObject point = new GameObject();
            point.transform.SetParent(transform);
            point.transform.localPosition = new Vector3(x, 0, y);
            pointList.Add(point.transform);
        }
	}

	//划线
	void DrawLine(){
		lineRenderer = GetComponent<LineRenderer> ();
		if (lineRenderer == null)
			return;
		// One vertex more than the point count, so the last segment returns to the first point; an
		// empty pointList makes pointList[0] throw.
		lineRenderer.SetVertexCount (pointList.Count + 1);
		for (int i = 0; i < pointList.Count; i++) {
			lineRenderer.SetPosition (i, pointList [i].position);
		}
		lineRenderer.SetPosition (pointList.Count, pointList [0].position);
	}
}
