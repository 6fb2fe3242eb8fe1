/*
 * Keeps one angle i in degrees and maps it to UI every frame: the rotation of xuanzhuan, the x
 * offset of quxian, a ratio in mytext and the alpha of four Image panels. i changes by 2 per frame
 * on vertical single-finger swipes and by ±20 from the text buttons. Other scripts can reset it
 * through this public field. Two-finger pinches change size, which is written to the camera's
 * orthographicSize every frame. Derived values go through getNum, which folds i into [0, 360).
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;
public class AssGuangDePianZhen_GameCtr : MonoBehaviour
{
	/// <summary>
	/// 环绕目标
	/// </summary>
	public Transform target;
	/// <summary>
	/// 环绕目标相机/主相机
	/// </summary>
	public Camera m_MainCamera;
	/// <summary>
	/// 相机旋转角度
	/// </summary>
	private float x;
	private float y;
	//输入位置
	private Vector2 oldPosition1;
	private Vector2 oldPosition2;
	public Text mytext;
	/// <summary>
	/// C# % keeps the sign, so after i % 360 the value lies in (-360, 360); readers fold it with
	/// getNum first.
	/// </summary>
	public float i;
	public Image xuanzhuan,quxian,XianGuangBan,BuFenGuangBan,ZiRanGuangBan,FenxiGuangBan;
	public AudioSource myaudio;
	public AudioClip myclip;
	public GameObject line,camer;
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
	public float m_Left = 5, m_Right = 5, m_Up = 5, m_Down = 5;
	void Start ()
	{
		mytext.text = string.Empty;
		i = 0;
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
	void Update ()
	{
		
		//触控下只有一个触点
		if (Input.touchCount == 1)
		{
			//判断触点状态为移动
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				//计算触点增度
				x = Input.GetAxis("Mouse X");
				y = Input.GetAxis("Mouse Y");
				// SlideCharge returns null when both axes are equal, which falls to default; left
				// and right change nothing.
				switch (SlideCharge(x, y))
				{
				case "left":
              
					break;
				case "right":
                
					break;
				case "up":
					
					// Each moved frame of an up swipe lowers i by 2, e.g. 0 becomes -2, which
					// getNum reads as 358.
					i-=2;
					i = i % 360;
					break;
				case "down":
					
					i+=2;
					i = i % 360;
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
				// -1 (fingers closer) grows size while below minSize, and 1 (fingers apart)
				// shrinks it while above maxSize. With the defaults, size stays between 1.3 and 2
				// and passes a bound by less than one sizeTime step.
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
			m_MainCamera.orthographicSize = size;
		}
		if (mytext) {
			// Shows |180 − n| / 180 for folded n: 1 at 0°, 0.5 at 90° or 270°, 0 at 180°.
			mytext.text = (Mathf.Abs(180-getNum(i))/180).ToString();
		}
		rotateCtr ();
		Guangxianctr ();
	}
	private void Guangxianctr(){
		// Alpha is |(|180 − n| − 90)| / 90: 1 at 0° and 180°, 0 at 90° and 270°, 0.5 at 45°.
		XianGuangBan.color = new Color (1, 1, 1, GetXianPianZhenGuang (i));
		BuFenGuangBan.color = new Color (1, 1, 1, GetBufenPianZhenGuang (i) );
		ZiRanGuangBan.color = new Color (1, 1, 1, GetZiRanGuang ());
		FenxiGuangBan.color = new Color (1, 1, 1, GetXianPianZhenGuang (i));
	}
	private void rotateCtr(){
		if (xuanzhuan && xuanzhuan.gameObject.activeInHierarchy) {
			xuanzhuan.transform.localRotation = Quaternion.Euler (new Vector3(0, 0, i));
		}
		// Offset is 0.2 · n / 360, e.g. 0.1 at n = 180, so it runs from 0 to just under 0.2.
		quxian.transform.localPosition = new Vector3(0.2f*getNum(i)/360,0,0);
		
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
	public void text1 ()
	{
		i += 20;
		i = i % 360;
	}

	public void text2 ()
	{
		i -= 20;
		// Folds through getNum, so i stays in [0, 360), e.g. 10 − 20 = −10 becomes 350.
		i = getNum (i);
	}
	float GetXianPianZhenGuang (float i){
		return Mathf.Abs (Mathf.Abs (180 - getNum (i)) - 90) / 90;

	}
	float GetBufenPianZhenGuang (float i){
		// Same curve as GetXianPianZhenGuang, floored at 0.1, e.g. 0.1 at 90° instead of 0.
		if ((Mathf.Abs (Mathf.Abs (180 - getNum (i)) - 90) / 90) > 0.1) {
			return (Mathf.Abs (Mathf.Abs (180 - getNum (i)) - 90) / 90);
		} else {
			return 0.1f;
		}

	}
	float GetZiRanGuang ()
	{
		return 1;

	}
	private float getNum (float i)
	{
		// Negative input adds 360 and recurses, e.g. -725 becomes -5, then 355.
		if (i < 0) {
			i += 360;
			i = i % 360;
			return getNum (i);
		} else {
			i = i % 360;
			return i;
		}

	}
	public void testbutton(){
		i+=15;
		print(GetBufenPianZhenGuang(i));
	}
	public void button(){
		camer.SetActive (true);
		line.SetActive (true);
		XianGuangBan.gameObject.SetActive (true);
	}
}
