/*
 * Each frame casts a ray forward from this object and stretches Line along y to the hit distance,
 * then places and shows FXef at the hit point. With no hit, Line is 500 long and FXef is hidden.
 */
using UnityEngine;

public class AssTongShiDeXiangDuiXing_XLine : MonoBehaviour {
    public GameObject Line;
    public GameObject FXef;
    public float time;
    public float x;
    public float y;
	// Update is called once per frame
	void Update () {
       
        RaycastHit hit;
        // Every component is assigned before use: x and z from the public fields, and y in both
        // branches.
        Vector3 tfScale;

        tfScale.x = x;
        tfScale.z = y;
        if (Physics.Raycast(transform.position,transform.forward,out hit))//产生一条射线,并记录射线与物体相交情况 
        { 
         
            Debug.DrawLine(transform.position,hit.point,Color.gray,time);
            
            tfScale.y = hit.distance;//获取射线碰撞的距离  
            FXef.transform.position = hit.point;
            FXef.SetActive(true);
        }
        else
	    {
            tfScale.y = 500;
            FXef.SetActive(false);
        }
       Line.transform.localScale = tfScale;

    }
}
