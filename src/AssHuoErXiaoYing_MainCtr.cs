/*
 * Enables or disables the control scripts and the animator for each phase. PlayNone resets the
 * scene: it restores cam to the transform saved at Start, returns both animators to named states
 * and hides every ball.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;
public class AssHuoErXiaoYing_MainCtr : MonoBehaviour
{

	public Animator CoreAni;
	public AssHuoErXiaoYing_CtrMove ctrMove;
	public AssHuoErXiaoYing_IpointCtr ipoint;
	public Animator myDianLiuManager,myDianLiuManager2;
	public GameObject cam;
	public GameObject[]ball;

	private Vector3 pos;
	private Quaternion qua;
	private Vector3 sca;
	void Start(){
		pos = cam.transform.position;
		qua = cam.transform.rotation;
		sca = cam.transform.localScale;

	}

	public void Save(){
		ctrMove.enabled = true;
		CoreAni.enabled = false;
		print ("save");

	}
	public void Begin(){
		// Begin turns off both camera control and click handling; Over turns both back on, while
		// Save turns on only camera control.
		ctrMove.enabled = false;
		CoreAni.enabled = false;
		ipoint.enabled = false;
		print ("save");

	}
	public void Over(){
		ctrMove.enabled = true;
		CoreAni.enabled = false;
		ipoint.enabled = true;
		print ("save");

	}
	public void PlayNone(){
		ctrMove.enabled = true;
		myDianLiuManager2.enabled = true;
		myDianLiuManager.Play("New State");
		myDianLiuManager2.Play("New Animation");
		print (myDianLiuManager2.name);
		cam.transform.position = pos;
		cam.transform.rotation = qua;
		cam.transform.localScale = sca;
		for(int i=0;i<ball.Length;i++){
			ball[i].SetActive(false);
		}

	}
	void Update(){



	}
}
