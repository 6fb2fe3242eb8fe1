/*
 * Each frame sets Line's local y scale to the distance of a forward raycast hit, placing and
 * showing FXef at that point; on a miss y falls to dis.
 */
using UnityEngine;
public class AssGuangDePianZhen_XLine : MonoBehaviour
{
	public GameObject Line;
	public GameObject FXef;
	public float x,y,dis = 0.001f;
	void Update ()
	{
		RaycastHit hitInfo;
		Vector3 scal;
		scal.x = x;
		scal.z = y;
		if (Physics.Raycast (transform.position, transform.forward, out hitInfo)) {
			Debug.DrawLine (transform.position, hitInfo.point);
			//调整线长伸长至接触物距离
			scal.y = hitInfo.distance;
			if (FXef) {
				FXef.transform.position = hitInfo.point;
				FXef.SetActive (true);
			}

		} else {
			scal.y = dis;
		}
		Line.transform.localScale = scal;
	}
}
