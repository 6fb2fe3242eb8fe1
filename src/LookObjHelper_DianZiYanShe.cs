/*
 * Turns and zooms a camera rig from finger input handled by the base class. Yaw and pitch live in
 * two static angles written to m_LeftRight, and zoom changes m_Camera's field of view. All state
 * is static, so any code can request a reset: SetGuiWei and CameraHoming only raise a flag, and
 * Update applies it on the next frame. Start records the home values from this transform and the
 * child camera until SetGuiWei replaces them.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Object = UnityEngine.Object;

public class LookObjHelper_DianZiYanShe : BaseFingerHelper_DianZiYanShe {

	public  static float m_LeftRightTemp = 0;
	public  static float m_UpDownTemp = 0;

	private static bool m_CtrlCameraGuiWei=false;
	private static bool m_CtrlCanDo = true;

  
	public GameObject m_LeftRight;
	public GameObject m_UpDown;
	public GameObject m_Camera;

	public float m_FuDu;
	public float m_MaxUp;
	public float m_MixDown;

	public float m_MaxYuan;
	public float m_Mixjin;

	private static float[] m_GuiWei = new float[3];
	private static bool m_CanGuiWei = false;
	
	// Use this for initialization
	void Start () {
		m_GuiWei[0]=transform.localEulerAngles.y;
		// DeltaAngle maps the 0–360 Euler x into -180..180, so a pitch of 350 is stored as -10 and
		// the limit checks see a small negative angle.
		m_GuiWei[1]=Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
		m_GuiWei[2]=transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;
		Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0],m_GuiWei[1], m_GuiWei[2]));
		ReshGuiWei();
	}

	public static void SetBottomDo(bool bl) {
		// Sets the inherited canTouchBottom flag; it is static, so it applies to every instance.
		canTouchBottom = bl;
	}
	
	// Update is called once per frame
	void Update () {
		if (m_CanGuiWei) {
			m_CanGuiWei=false;
			ReshGuiWei();
		}
		// Raised by SetIndex; this applies a fixed field of view of 18. The angles SetIndex stored
		// take effect on the next finger action.
		if (m_CtrlCameraGuiWei) {
			m_CtrlCameraGuiWei=false;
			m_Camera.gameObject.GetComponent<Camera>().fieldOfView=18;
		}
		if (m_CtrlCanDo) {
			MyFingerDo();
		}
	}

	void ReshGuiWei() {
		m_LeftRightTemp = m_GuiWei[0];
		m_UpDownTemp = m_GuiWei[1];
		m_Camera.gameObject.GetComponent<Camera>().fieldOfView=m_GuiWei[2];
		m_LeftRight.transform.eulerAngles=new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
	}

	/// <summary>
	/// 激活恢复初值的方法CameraHoming
	/// </summary>
	/// <param name="m_V">M v.左右</param>
	/// <param name="m_V001">M v00.上下</param>
	/// <param name="m_V002">M v00.视野变化</param>
	public static void SetGuiWei(float m_V,float m_V001,float m_V002){
		m_GuiWei[0]=m_V;		
		m_GuiWei[1]=m_V001;
		m_GuiWei[2]=m_V002;
		Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0],m_GuiWei[1], m_GuiWei[2]));
		CameraHoming();
	}

	public static void CameraHoming(){
		m_CanGuiWei=true;
	}

	/// <summary>
	/// Each step is m_FuDu. Limits are checked before stepping, so pitch can end one step past
	/// m_MixDown or m_MaxUp, and field of view one step past m_Mixjin or m_MaxYuan. Yaw has no
	/// limit, and the final action is empty.
	/// </summary>
	void MyFingerDo() {
		base.FingerDo (()=>{
            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
      },()=>{
			m_LeftRightTemp += m_FuDu;
			m_LeftRight.transform.eulerAngles=new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			if(m_UpDownTemp >=m_MixDown){
				m_UpDownTemp-=m_FuDu;
			}
			m_LeftRight.transform.eulerAngles=new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			if(m_UpDownTemp<=m_MaxUp){
				m_UpDownTemp+=m_FuDu;
			}
			m_LeftRight.transform.eulerAngles=new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			if(m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin){
				m_Camera.gameObject.GetComponent<Camera>().fieldOfView-=m_FuDu;
			}
		},()=>{
			if(m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan){
				m_Camera.gameObject.GetComponent<Camera>().fieldOfView+=m_FuDu;
			}
		},()=>{

		});
	}
	
	public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
	{
		base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
	}

	public static void SetCanDo(bool n_IsDo){
		m_CtrlCanDo=n_IsDo;
	}

	/// <summary>
	/// 传入预制体的子物体
	/// </summary>
	/// <param name="n_Obj">N object.</param>
	public static void SetIndex(GameObject n_Obj,GameObject n_Obj_002) {
		m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
		m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);
		m_CtrlCameraGuiWei = true;
	}

	void OnDestroy() {
		// Restores the shared input flag on destroy, so a SetCanDo(false) does not carry over to
		// the next instance.
		m_CtrlCanDo = true;
	}
}
