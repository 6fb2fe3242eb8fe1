/*
 * Moves its own GameObject along local x once per physics step, following a CarState machine, and
 * each frame shows the latest speed on a child TextMesh. Collisions with objects named TangHuang,
 * CubQian, Che1 or Che2 reset the working values through InitData and then pick the next state.
 * AddFourceToCar sets the force and starts steady forward motion. The base force is a static
 * field, so every instance reads the value last passed to AddFourceToCar by any instance.
 */
using UnityEngine;
using RENVOZALibs;

public class ar_dongliangshouheng_carai_2 : MonoBehaviour {
	/// <summary>
	/// Shared by all instances; InitData copies it into m_CarForce whenever a collision resets the
	/// car.
	/// </summary>
	private static float m_Force = 0;
	/// <summary>
	/// Per-step change used by the ramps: with m_CarForce 0.001 the Max ramp reaches full value
	/// after 5 steps.
	/// </summary>
	private float m_Range = 0.0002f;

	private GameObject m_Car;
	private TextMesh m_CarSuDu;

	private enum CarState {
		CarEmpty,RunForword,RunBack,Stop,
		Max,Mix,
		MaxBack,MixBack
	}
	private CarState m_CarState;
	private bool m_CiShuCar1,m_CiShuCar2;
	/// <summary>
	/// m_CarForce is the signed per-step x offset, m_CarTempForce the ramped offset used by the Max
	/// states, and m_TempRange the growing increment used by Car1Do2.
	/// </summary>
	private float m_CarForce,m_CarTempForce,m_TempRange;
	private float m_ShowText;
	private bool m_Test;


	void SetCarState(CarState m_State)
	{
		m_CarState = m_State;
	}
	CarState GetCarState(){
		return m_CarState;
	}

	/// <summary>
	/// Runs from FixedUpdate. CarEmpty and Stop write zero to the text but leave m_ShowText alone,
	/// and Update then redraws the text from m_ShowText.
	/// </summary>
	void CarUpDate(){
		switch (m_CarState) {
		case CarState.CarEmpty:
			ShowSuDuText (0);
			break;
		case CarState.RunForword:
			CarMoveYunSu (true);
			break;
		case CarState.RunBack:
			CarMoveYunSu (false);
			break;
		case CarState.Stop:
			ShowSuDuText (0);
			break;
		case CarState.Max:
			CarMoveMax (true);
			break;
		case CarState.Mix:
			CarMoveMix (true);
			break;
		case CarState.MaxBack:
			CarMoveMax (false);
			break;
		case CarState.MixBack:
			CarMoveMix (false);
			break;
		}
	}

	void OnCollisionEnter(Collision obj)
	{
		Debug.Log (obj.gameObject.name);
		CarOnCollisionDo (obj.gameObject);
	}
	//公有方法
	public void CarOnCollisionDo(GameObject obj)
	{
		// Only these exact names react; any other collider leaves the state as it was.
		switch (obj.gameObject.name) {
		case "TangHuang":
			InitData ();
			SetCarState (CarState.RunForword);
			break;
		case "CubQian":
			InitData ();
			SetCarState (CarState.RunBack);
			break;
		case "Che1":
			InitData ();
			// Che1 and Che2 each keep their own toggle. Odd-numbered hits shrink the collider and
			// start a forward ramp, while even-numbered hits start the backward state of the other
			// kind (Che1 to MixBack, Che2 to MaxBack).
			m_CiShuCar1 = !m_CiShuCar1;
			if (m_CiShuCar1) {
				CheBoxChange (0.1f);
				SetCarState (CarState.Max);
			} else {
				SetCarState (CarState.MixBack);
			}
			break;
		case "Che2":
			InitData ();
			m_CiShuCar2 = !m_CiShuCar2;
			if (m_CiShuCar2) {
				CheBoxChange (0.1f);
				SetCarState (CarState.Mix);
			} else {
				SetCarState (CarState.MaxBack);
			}
			break;
		}
	}
	/// <summary>
	/// Ches the size of the box size.改变Collider的大小
	/// </summary>
	void CheBoxChange(float _X)
	{
		// Only x changes, and y and z stay at 0.3 and 0.35; this needs a BoxCollider on this
		// GameObject.
		gameObject.GetComponent<BoxCollider> ().size = new Vector3 (_X, 0.3f, 0.35f);
	}
	/// <summary>
	/// Inits the data.
	/// </summary>
	void InitData()
	{
		// Lets the Max states climb from zero and the Mix states decay from the shared force.
		m_CarForce = m_Force;
		m_CarTempForce = 0;
		m_ShowText = 0;
		m_TempRange = 0;
	}
	//公有方法
	public void AddFourceToCar(float _Force)
	{
		m_Force = _Force;
		m_CarForce = _Force;
		SetCarState (CarState.RunForword);
	}

	float GetSudu()
	{
		return m_ShowText;
	}
	/// <summary>
	/// Cars the move yun su.
	/// </summary>
	/// <param name="_Forword">If set to <c>true</c> _ forword.</param>
	void CarMoveYunSu(bool _Forword)
	{
		CarMove (m_CarForce, _Forword);
	}
	/// <summary>
	/// Cars the move.
	/// </summary>
	/// <param name="_Force">Force.</param>
	/// <param name="_Forword">If set to <c>true</c> _ forword.</param>
	void CarMove(float _Force,bool _Forword)
	{
		// Stores the signed offset; ShowSuDuText takes the absolute value, so backward motion
		// still shows a positive speed.
		m_ShowText = _Force;
		if (_Forword) {
			m_Car.transform.localPosition = new Vector3 (m_Car.transform.localPosition.x+_Force, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
		} else {
			m_Car.transform.localPosition = new Vector3 (m_Car.transform.localPosition.x+(-_Force), m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
		}
	}
	/// <summary>
	/// Cars the move max.
	/// </summary>
	/// <param name="_Forword">If set to <c>true</c> _ forword.</param>
	void CarMoveMax(bool _Forword)
	{
		if (_Forword) {
			// Grows by m_Range each step, capped at m_CarForce; a force of 0.0005 gives 0.0002,
			// 0.0004, 0.0005.
			m_CarTempForce += m_Range;
			if (m_CarTempForce >= m_CarForce) {
				m_CarTempForce = m_CarForce;
			}
		} else {
			// Negates the target once, then steps down to it; the signed result goes to CarMove as
			// a forward move, so its sign alone sets the direction.
			if (m_CarForce >= 0) {
				m_CarForce = -m_CarForce;
			}
			m_CarTempForce -= m_Range;
			if (m_CarTempForce <= m_CarForce) {
				m_CarTempForce = m_CarForce;
			}
		}

		m_ShowText = System.Math.Abs (m_CarTempForce);
		Debug.Log (m_ShowText);
		CarMove (m_CarTempForce, true);
	}
	/// <summary>
	/// Cars the move mix.
	/// </summary>
	/// <param name="_Forword">If set to <c>true</c> _ forword.</param>
	void CarMoveMix(bool _Forword)
	{
		if (_Forword) {
			// Decays toward zero, so 0.0005 gives 0.0003, 0.0001, 0; the backward branch flips the
			// sign first and rises toward zero.
			m_CarForce -= m_Range;
			if (m_CarForce <= 0) {
				m_CarForce = 0;
			}
		} else {
			if (m_CarForce >= 0) {
				m_CarForce = -m_CarForce;
			}
			m_CarForce += m_Range;
			if (m_CarForce >= 0) {
				m_CarForce = 0;
			}
		}

		m_ShowText = System.Math.Abs (m_CarForce);
		Debug.Log (m_ShowText);
		CarMove (m_CarForce, true);
	}

	void Car1Do2(float _BaseX,float _Distance)
	{
		// The increment grows by m_Range each call, so the total runs 0, 0.0002, 0.0006, 0.0012,
		// capped at _Distance.
		m_CarTempForce += m_TempRange;
		m_TempRange += m_Range;
		if (m_CarTempForce >= _Distance)
		{
			m_CarTempForce = _Distance;
		}
		m_Car.transform.localPosition = new Vector3 (_BaseX+_Distance, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
	}

	void Car2Do1()
	{
	}

	#region 测试函数
	/// <summary>
	/// My the test.
	/// </summary>
	void MyTest()
	{ 
		if (Input.GetKeyDown (KeyCode.M)) {
			Debuger.Log ("M");
		}
	}
	/// <summary>
	/// Shows the su du text.改变速度值
	/// </summary>
	/// <param name="_Sudu">Sudu.</param>
	public void ShowSuDuText(float _Sudu){
		// Scales the per-step offset by 100, so 0.0012 becomes "0.12m/s".
		string t_M = (System.Math.Abs (_Sudu) * 100).ToString ("0.00");
		m_CarSuDu.text = string.Format ("{0}m/s", t_M);
	}

	#endregion

	#region 系统函数
	private void Awake()
	{
	}
	private void Start()
	{
		m_Car = gameObject;
		m_CarState = CarState.CarEmpty;
		// Needs a child at Cube/SuduText with a TextMesh before the first Update calls
		// ShowSuDuText.
		m_CarSuDu = gameObject.transform.Find ("Cube/SuduText").gameObject.GetComponent <TextMesh>();
	}
	private void FixedUpdate()
	{
		CarUpDate ();
	}
	private void Update()
	{
		MyTest ();

		ShowSuDuText (GetSudu ());
  	}
	private void LateUpdate()
	{
	}
	private void OnEnable()
	{
	}
	private void OnDisable()
	{
	}
	private void OnDestroy()
	{
	}
	#endregion
}
