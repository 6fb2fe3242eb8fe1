/*
 * Drives a spring-launch demo. Dragging the scrollbar pulls car 0 back and compresses the spring.
 * Releasing the press target gives the car a force based on the scrollbar value, and a coroutine
 * winds the scrollbar back to zero. At zero the right spring's collider and animator are enabled.
 * ReDo, run from the force button or from Back in the YanShi state, homes the camera, stops both
 * cars and shows the scrollbar again.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.Events;

public class ar_dongliangshouheng_v1_s1_c1_2017_8_31 : WL001Base {
	//1.1 View Child
	public Animator[] m_TanHuanAni;
	public GameObject[] m_Car;
	public Scrollbar m_LaGan;
	public GameObject m_SongObj;
	public Button m_AddForce;
	public GameObject m_FingerCamera;
	//1.2
	bool m_CtrlCloseYanShiOnce;
	float m_TempM;
	public GameObject m_RightTanHuang;
	public GameObject m_TanHuang;

	//1.3 newUI组件
	public Button[] m_New4Btn;
	public Button m_NewBack;

	#region 自由调用Btn
	/// <summary>
	/// Res the do button.
	/// </summary>
	void ReDoBtn()
	{
		m_AddForce.onClick.AddListener (delegate {
			Debug.Log("添加力的作用");
			ReDo();
		});
	}
	void StopAllCar()
	{
		// Assumes m_Car holds at least two cars, each with DongLiangShouHengCarAI.
		for (int i = 0; i < 2; i++) {
			m_Car [i].gameObject.GetComponent<DongLiangShouHengCarAI> ().SetCarStop ();
		}
	}
	void laGanDo()
	{
		m_LaGan.onValueChanged.AddListener(delegate(float m) {
			Debug.Log(m);
			m_Car[0].gameObject.GetComponent<DongLiangShouHengCarAI>().ShowSuDuText(m/50f);
			// Acts only while the value rises past its peak since the last release. Each rise
			// moves the car left by m/250 more from where it is, so value 0.5 shifts it 0.002,
			// sets spring z to 0.75 and shows 0.5/50*100 = "1.00m/s".
			if(m>m_TempM)
			{
				m_Car[0].transform.localPosition = new Vector3(m_Car[0].transform.localPosition.x-(m/250f),m_Car[0].transform.localPosition.y,
					m_Car[0].transform.localPosition.z);
				m_TanHuang.gameObject.transform.localScale = new Vector3(1,1,(1-m)/2+0.5f);
				m_TempM = m;
			}
		});
	}
	void Song()
	{
		EventTriggerListener.Get (m_SongObj).onUp = SongLaGanDo;
		EventTriggerListener.Get (m_SongObj).onDown = AnLaGanDo;
	}
	/// <summary>
	/// 松开拉杆方法
	/// </summary>
	/// <param name="n_Obj">N object.</param>
	void SongLaGanDo(GameObject n_Obj)
	{
		GameObject.Find ("_SceneName/OBJ/DongLiangShouHeng/Che1").GetComponent<DongLiangShouHengCarAI> ().SetCanCollosion ();
		GameObject.Find ("_SceneName/OBJ/DongLiangShouHeng/Che2").GetComponent<DongLiangShouHengCarAI> ().SetCanCollosion ();

		// Resets the peak so the next drag starts counting from zero.
		m_TempM = 0;
		LookObjHelper.SetCanDo (true);
		// A value of 1 gives the car 0.02 of x offset per physics step.
		m_Car [0].gameObject.GetComponent<DongLiangShouHengCarAI> ().AddFourceToCar (m_LaGan.value / 50);

		m_LaGan.gameObject.SetActive (false);
		// Drops 0.1 per frame; from 0.35 the callback gets 0.25, 0.15, 0.05, and then -0.05 twice.
		StartCoroutine (ShuZhiTanHui(m_LaGan.value,0.1f, delegate(float m) {
			m_LaGan.value = m;
			m_TanHuang.gameObject.transform.localScale = new Vector3(1,1,(1-m)/2+0.5f);

			if(m <= 0)
			{
				RightTanHang(true);
			}
		}));
	}
	void AnLaGanDo(GameObject n_Obj)
	{
		// Pressing disables the look helper and the right spring until the release winds down.
		LookObjHelper.SetCanDo (false);
		RightTanHang (false);
	}
	IEnumerator ShuZhiTanHui(float n_Flot,float n_Fudu,System.Action<float> n_Do)
	{
		while (true) {
			n_Flot -= n_Fudu;
			yield return null;
			// The value is passed after the yield, so the first update comes one frame after the
			// release.
			n_Do (n_Flot);
			if (n_Flot <= 0) {
				n_Do (n_Flot);
				break;
			}
		}
	}

	/// <summary>
	/// Rights the tan hang.
	/// </summary>
	void RightTanHang(bool _Is)
	{
		m_RightTanHuang.GetComponent<BoxCollider> ().enabled = _Is;
		m_TanHuang.GetComponent <Animator> ().enabled = _Is;
	}
	void TanHuanAni(Animator n_TanHuan)
	{
		ReshAni (n_TanHuan);
		n_TanHuan.Play ("TanHuang");
	}
	void ReshAni(Animator n_Ani)
	{
		// Forcing "New State" and evaluating at once lets the next Play restart from the
		// beginning.
		n_Ani.Play ("New State");//必须添加New State
		n_Ani.Update (0);
	}
	/// <summary>
	/// Res the do.
	/// </summary>
	void ReDo()
	{
		LookObjHelper.CameraHoming ();
		m_TempM = 0;
		RightTanHang (false);
		StopAllCar ();
		m_LaGan.gameObject.SetActive (true);
	}
	void CameraMoveToBase()
	{
		GameObject p_CameraBase = GameObject.Find ("CameraBase");
		if (p_CameraBase != null) {
			
		}
	}
	void InitCamera()
	{
		// Records the finger camera's local pose in a new CameraBase object; CameraMoveToBase
		// finds it by that name.
		GameObject p_Obj = new GameObject ("CameraBase");
		p_Obj.transform.localPosition = m_FingerCamera.transform.localPosition;
		p_Obj.transform.localRotation = m_FingerCamera.transform.localRotation;
	}
	/// <summary>
	/// Test this instance.
	/// </summary>
	void Test()
	{
		if (Input.GetKeyDown (KeyCode.M)) {
			Debug.Log ("M");
			CameraMoveToBase ();
		}
	}
	#endregion

	#region init
	/// <summary>
	/// Inits all button.
	/// </summary>
	void InitAllBtn()
	{
		laGanDo ();
		Song ();
		ReDoBtn ();
	}

	void InitData()
	{
		InitCamera ();
	}
	#endregion

	#region 根据UI组件走通流程

	public void NewBtn3DDo()
	{
		m_New4Btn [0].onClick.AddListener (delegate {
			LookObjHelper.CameraHoming();
		});
		m_New4Btn [1].onClick.AddListener (delegate {
		});
		m_New4Btn [2].onClick.AddListener (delegate {
		});
		m_New4Btn [3].onClick.AddListener (delegate {
		});
	}
	void NewBackDo()
	{
		m_NewBack.onClick.AddListener(delegate {
			switch(GetState())
			{
			case State.YanShi:
				ReDo();
				break;
			case State.GaiNian:
				break;
			case State.FenXi:
				break;
			case State.YingYong:
				break;
			}
		});
	}
	void InitNewBtn()
	{
		NewBtn3DDo ();
		NewBackDo ();
	}
	#endregion

	#region 系统函数 
	void Start()
	{
		// Listeners are added once here; calling these again would register duplicates.
		InitAllBtn ();
		InitData ();
		InitNewBtn ();

		LookObjHelper.SetGuiWei (200,20,50);
	}
	void Update()
	{
		Test ();
	}
	#endregion

}
