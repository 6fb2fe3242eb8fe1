/*
 * Keeps one shared, static camera rig. Init finds GameLoop/CameraManager and its CameraFinger
 * child, records the manager's X and Y angles and the camera's field of view as the reset values
 * in m_GuiWei, and applies them at once. UpDate then runs the finger gestures each frame while
 * fingerCanDo is set, turning the parent by pitch and yaw and changing the field of view in steps
 * of m_FuDu. ReshGuiWei, SetGuiWei and the CameraMove overloads return the rig to the reset
 * values. End restores every static to its declared value, so a later Init starts from the same
 * state.
 */
using UnityEngine;

public class Dra_CameraManager_001 {
	private static float m_FuDu = 2;    //基础幅度值;
	private static float m_MaxUp = 80;  //最大向上近多少;
	private static float m_MixDown = -10; //最大向下近多少;    
	private static float m_MaxYuan = 50;//最大远多少;
	private static float m_Mixjin = 20; //最大近多少;
	public static float m_LeftRightTemp = 0; //左右偏移量赋值记录常量;
	public static float m_UpDownTemp = 0;//上下偏移量赋值记录常量;
	/// <summary>
	/// Init fills these from the scene and SetGuiWei overwrites them; ReshGuiWei reads index 0 as
	/// pitch, 1 as yaw and 2 as field of view.
	/// </summary>
	private static float[] m_GuiWei = new float[3] { 0, 0, 0 }; //用来给camera复位的 分别是 上下偏移量 左右偏移量 远近变化量;
	private static GameObject cameraManager;
	private static MonoBehaviour baseMono;
	private static GameObject m_CmaeraParent = null; //camera的父物体;
	private static Camera m_Camera = null; //camera自身;
	private static GameObject camerBase ;
	public Dra_CameraManager_001() { }
	private static bool fingerCanDo = true;


	#region 开发者调用函数
	public static void Init (MonoBehaviour mono) { //在gameLoopCtrl init /GameManager里调用 摄像机管理器初始化
		RenvozaDebug.Debu.Log("摄像机管理器初始化");
		cameraManager = GameObject.Find("GameLoop/CameraManager");
		baseMono = mono;
		m_CmaeraParent = cameraManager.transform.Find("CameraFinger").gameObject;
		m_Camera = cameraManager.transform.Find("CameraFinger/Main Camera").GetComponent<Camera>();
		// camerBase is the object whose local position ReshGuiWei later sends the parent back to
		// through CameraMove.
		camerBase = RenvozaHelper.CopyObjPosition(m_CmaeraParent);
		RenvozaHelper.FingerInit(m_CmaeraParent); //进入gameloop手指控制初始化;
		m_GuiWei[0] = cameraManager.transform.localEulerAngles.x;
		m_GuiWei[1] = cameraManager.transform.localEulerAngles.y;
		m_GuiWei[2] = m_Camera.fieldOfView;
		RenvozaDebug.Debu.Log("设置值",m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]);
		// Applies the values just read right away, so the parent takes the manager's angles and
		// starts moving to camerBase.
		ReshGuiWei();
	}
	public static void UpDate () { //在gameLoopCtrl 或者 游戏途中实时调用 手指控制器功能
		// m_CmaeraParent is null before Init and after End, so gestures only run between those two
		// calls.
		if (fingerCanDo && m_CmaeraParent != null) {
			MyFingerDo();
		}

	}
	public static void End () { //在gameLoopCtrl end调用 摄像机管理器结束并释放资源
		cameraManager = null;
		baseMono = null;
		m_CmaeraParent = null;
		m_Camera = null;
		camerBase = null;
		m_FuDu = 2; 
		m_MaxUp = 80; 
		m_MixDown = -10;  
		m_MaxYuan = 50;
		m_Mixjin = 20; 
		m_LeftRightTemp = 0; 
		m_UpDownTemp = 0;
		m_GuiWei = new float[3] { 0, 0, 0 };
		fingerCanDo = true;
	}
	#endregion

	#region 引擎大师可以调用
	public  static GameObject GetCameraBase () {
		return camerBase;
	}
	public static GameObject GetCamera () { //在camera上挂脚本就可以显示角度值了
		return m_CmaeraParent;
	}
	#endregion

	#region 手指控制下的控制函数;
	/// <summary>
	/// Yaw has no limit, but pitch and field of view test the limit before stepping, so each can
	/// end one step past it. Pitch at 80 still passes the up test and becomes 82, and a field of
	/// view of 20 zooms in to 18; roll is always forced to 0.
	/// </summary>
	static void MyFingerDo () {
		// 1.向左 2.向右 3.向下 4.向上 5.拉近 6.拉远 7.复原
		RenvozaHelper.FingerDo(()=>{
			m_LeftRightTemp -= m_FuDu;
			m_CmaeraParent.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			m_LeftRightTemp += m_FuDu;
			m_CmaeraParent.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			if(m_UpDownTemp >= m_MixDown){
				m_UpDownTemp -= m_FuDu;
			}
			m_CmaeraParent.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			if(m_UpDownTemp <= m_MaxUp){
				m_UpDownTemp += m_FuDu;
			}
			m_CmaeraParent.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
		},()=>{
			if(m_Camera.gameObject.GetComponent<Camera>().fieldOfView>= m_Mixjin) {
				m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu ;
			}

		},()=>{
			if(m_Camera.gameObject.GetComponent<Camera>().fieldOfView<=m_MaxYuan) {
				m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu ;
			}

		},null);
	}
	#endregion

	#region 第三方调用函数
	public static void ReshGuiWei () {
		if (m_CmaeraParent != null) {

			m_UpDownTemp = m_GuiWei[0];
			m_LeftRightTemp = m_GuiWei[1];
			m_Camera.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
			m_CmaeraParent.transform.localEulerAngles = new Vector3(
			    m_UpDownTemp,
			    m_LeftRightTemp,
			    0
			);
			CameraMove(camerBase);
		}
	}
	/// <summary>
	/// Tweens the field of view from its current value to end, passing 0.5 to ValueChangeInit. The
	/// coroutine runs on the MonoBehaviour given to Init; before Init nothing happens.
	/// </summary>
	public static void CameraMove (float end) {
		if (cameraManager != null) {
			float a = m_Camera.fieldOfView;
			if (baseMono != null) {
				baseMono.StartCoroutine(
				    RenvozaHelper.ValueChangeInit(a, end, (m) => {
					    m_Camera.GetComponent<Camera>().fieldOfView = m;
				    }, 0.5f));
			}
		}
	}
	/// <summary>
	/// Passes endPosition's local position and a duration of 0.5 to RenvozaHelper.MoveTo for the
	/// parent; endPosition must not be null once Init has run.
	/// </summary>
	public static void CameraMove (GameObject endPosition) {
		if (cameraManager != null) {
			RenvozaHelper.MoveTo(m_CmaeraParent, 0.5f, endPosition.transform.localPosition, null, "none", "_SpecColor", false, 1);
		}
	}

	#region 引擎大师可以调用
	/// <summary>
	/// Stores new reset values and applies them immediately; the call is ignored before Init.
	/// </summary>
	public static void SetGuiWei (float a, float b, float c) {
		if (cameraManager != null) {
			m_GuiWei[0] = a;
			m_GuiWei[1] = b;
			m_GuiWei[2] = c;
			RenvozaDebug.Debu.Log("摄像机设置值",m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]);
			ReshGuiWei();
		}

	}
	/// <summary>
	/// Ignored before Init; End sets the flag back to true.
	/// </summary>
	public static void SetCanDo(bool canDo = true) { //用来设置 手指控制器 是否使用
		if(cameraManager != null){
			fingerCanDo = canDo;
		}
	}
	#endregion

	#endregion
}
