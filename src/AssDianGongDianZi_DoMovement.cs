/*
 * Moves the object at moveSpeed units per second toward each point of myEG.pointList in turn,
 * looping forever, and switches target once within 0.1 units (squared distance under 0.01). During
 * its first 0.2 seconds of updates, entering a trigger named N1 or N2 destroys the parent object.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssDianGongDianZi_DoMovement: MonoBehaviour
{ 
    List<Transform> wayPoints ;    
    public AssDianGongDianZi_wayPointsGenerate myEG;
    public string name1 = "pmove";  
    public bool isCanDestroy=true;
    public int index;
    public float moveSpeed = 1f;  
    float time;      
    private void Start()
    {
        wayPoints = myEG.pointList;
    }
	private void OnTriggerEnter(Collider collider)
	{
        if (isCanDestroy)
        {
            if (collider.name == "N1"|| collider.name=="N2")
            {
                Destroy(this.gameObject.transform.parent.gameObject);
            }
        }
	}
	void Update () {
        time += Time.deltaTime;
        if (time>0.2f)
        {
            isCanDestroy = false;
        }
		if (Vector3.SqrMagnitude(transform.position-wayPoints[index].position) < 0.01f)
        {            
            // Wrapping with % returns to the first waypoint after the last.
            index = (index + 1) % wayPoints.Count;            
        }
        Movement(wayPoints[index].position);
    }

    void Movement( Vector3 targetPos)
    {      
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
    }
}
