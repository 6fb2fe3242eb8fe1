using UnityEngine;

using UnityEngine.UI;
public class AssHuoErXiaoYing_CtrMove : MonoBehaviour
{
	/// <summary>
	/// 环绕目标放大animation
	/// </summary>
	public Animator CoreAni;
	/// <summary>
	/// 环绕目标
	/// </summary>
	public Transform target;
	/// <summary>
	/// 环绕目标相机/主相机
	/// </summary>
	public Camera m_MainCamera;
	/// <summary>
	/// 环绕目标下角标
	/// </summary>
	public GameObject CameraParent;
	/// <summary>
	/// 旋转
	/// </summary>
	public GameObject RotateObj;
	/// <summary>
	/// 相机旋转角度
	/// </summary>
	private float x;
	private float y;
	//输入位置
	private Vector2 oldPosition1;
	private Vector2 oldPosition2;
	/// <summary>
	/// 透视图缩放速度
	/// </summary>
	public float sizeTime = 0.03f;
	/// <summary>
	/// 透视图默认FieldOfView
	/// </summary>
	public float size = 1.5f;
	/// <summary>
	/// 透视图最大FieldOfView
	/// </summary>
	public float maxSize = 1.3f;
	/// <summary>
	/// 透视图最小FieldOfView
	/// </summary>
	public float minSize = 2f;
	/// <summary>
	/// 平移左上下偏移
	/// </summary>
	public float m_Left = 5, m_Right = 5, m_UpMax = 6, m_DownMax = 4;
	/// <summary>
	/// 默认角度
	/// </summary>
	public float normalSize = 49.1f;

	void Start ()
	{
		CoreAni.enabled = false;
		//获取物体的旋转角度
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		if (m_MainCamera != null)
		{
			m_MainCamera.orthographicSize = size;
		}
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
	/// <summary>
	/// Unity does not call Enable (only OnEnable), so this runs only if something calls it
	/// explicitly.
	/// </summary>
	void Enable(){
		CoreAni.enabled = false;
		size = normalSize;

	}
	void Update(){
		//触控下只有一个触点
		if (Input.touchCount == 1)
		{
			//判断触点状态为移动
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				//计算触点增度
				x = Input.GetAxis("Mouse X");
				y = Input.GetAxis("Mouse Y");
				switch (SlideCharge(x, y))
				{
				case "left":
					// Each moved frame orbits a fixed m_Left or m_Right degrees around RotateObj,
					// regardless of swipe speed.
					m_MainCamera.transform.RotateAround(RotateObj.transform.position,Vector3.up,-1*m_Left);
                   
					break;
				case "right":
					m_MainCamera.transform.RotateAround(RotateObj.transform.position,Vector3.up,1*m_Right);
                    
					break;
				case "up":
                     
					// The up swipe moves down 0.01 per frame until the local y reaches m_DownMax
					// (4). The down swipe moves up only 0.001 per frame until it reaches m_UpMax
					// (6).
					if(m_MainCamera.transform.localPosition.y> m_DownMax){
						m_MainCamera.transform.Translate(new Vector3(0,-0.01f,0));
						print(m_MainCamera.transform.localPosition.y);
					}
					break;
				case "down":
					if(m_MainCamera.transform.localPosition.y< m_UpMax){
						m_MainCamera.transform.Translate(new Vector3(0,0.001f,0));
						print(m_MainCamera.transform.localPosition.y);
					}
					break;
				default:
					break;
				}

			}
		}

		//双指判定
		if (Input.touchCount > 1)
		{
			//双指缩放
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				//获取两个触点坐标
				Vector2 nP1 = Input.GetTouch(0).position;
				Vector2 nP2 = Input.GetTouch(1).position;
				//以两点的触控的位置判断是否缩放 缩小则需增加field of vies fov型视野
				//放大则减小fov型视野
				if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == -1)
				{
					if (size<minSize) {
						size += sizeTime;
					}

				}
				else if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == 1)
				{
					if (size>maxSize) {
						size -= sizeTime;
					}


				}
				//记录触点位置
				oldPosition1 = nP1;
				oldPosition2 = nP2;
			}
		}
		if (m_MainCamera != null)
		{
			// size is written to orthographicSize every frame, as in Start.
			m_MainCamera.orthographicSize = size;
		}

	}
	/// <summary>
	/// 判断是否缩小
	/// </summary>
	/// <returns>0没有缩放1缩小-1放大</returns>
	/// <param name="oP1">O p1.</param>
	/// <param name="oP2">O p2.</param>
	/// <param name="nP1">N p1.</param>
	/// <param name="nP2">N p2.</param>
	private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{

		//函数传入上一次触点的位置与本次触点的位置计算并返回缩放方向
		float mag = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
		float mag1 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
		if (mag < mag1)
		{
			return 1;
		}
		else if (mag > mag1)
		{
			return -1;
		}
		return 0;
	}
	/// <summary>
	/// 触控滑动方向
	/// </summary>
	/// <returns>The charge.</returns>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	private string SlideCharge(float x, float y)
	{
		if (Mathf.Abs (x) > Mathf.Abs (y)) {
			if (x < 0) {
				return "left";
			} else if(x > 0){
				return "right";
			}
		} else if (Mathf.Abs (x) < Mathf.Abs (y)) {
			if (y < 0) {
				return "down";

			} else if (y > 0) {
				return "up";

			}
		}
		return null;
	}
	public void rotate(){
		// The button steps of 0.1 use the hard-coded limits 6 and 4, not m_UpMax or m_DownMax.
		if (m_MainCamera.transform.localPosition.y <6) {
			m_MainCamera.transform.Translate(new Vector3(0,0.1f,0));
			print(m_MainCamera.transform.localPosition.y);
		}

	}
	public void rotate3(){
		if (m_MainCamera.transform.localPosition.y > 4) {
			m_MainCamera.transform.Translate(new Vector3(0,-0.1f,0));
			print(m_MainCamera.transform.localPosition.y);
		}

	}
	public void rotate2(){
		m_MainCamera.transform.RotateAround(RotateObj.transform.position,Vector3.up,-10);
	}
}
