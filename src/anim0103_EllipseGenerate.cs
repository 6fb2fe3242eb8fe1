/*
 * Creates marker points along a downward parabola and moves this object from point to point in a
 * loop. For step i (radians, angle/nodeCount apart), each point sits at local y = −3i² and z =
 * −0.1i; with 360 and 10, i reaches about 6.28, giving y ≈ −118.
 */
using UnityEngine;
using System.Collections.Generic;
public class anim0103_EllipseGenerate : MonoBehaviour
{
	[SerializeField]
	public List<Transform> pointList;
	public float a = 50;
	public float b = 30;
	public float nodeCount = 10;
	public float angle = 360;
	int index = 0; float moveSpeed = 50;
	void Awake()
	{
		pointList = new List<Transform>();
		CreatePoints();
	}
	void Update()
	{
		move(transform);
	}
	void CreatePoints()
	{
		float jiaodu = angle * Mathf.Deg2Rad;
		float avgAngle = jiaodu / nodeCount;
		for (float i = 0; i <= jiaodu; i += avgAngle)
		{
			float x1 = -i*0.1f;
			float y1 = -i*i*3;
			GameObject obj = new GameObject();
			obj.transform.SetParent(transform);
			obj.transform.localPosition = new Vector3(0, y1, x1);
			// Reparenting with world position kept leaves each point fixed in the world while this
			// object moves.
			obj.transform.SetParent(transform.parent, true);
			pointList.Add(obj.transform);
		}
	}
	public void move(Transform trans)
	{
		// Advances within about 0.32 units (squared 0.1); the modulo returns to the first point
		// after the last.
		if (Vector3.SqrMagnitude(transform.position - pointList[index].position) < 0.1f) { index = (index + 1) % pointList.Count; }

		Movement(trans, pointList[index].position);
	}
	void Movement(Transform trans, Vector3 targetPos)
	{

		transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
	}

}
