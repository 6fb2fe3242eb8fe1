/*
 * Runs three photoelectric demos chosen by m_YanshiBtn. Each button closes the other demos, opens
 * its own, plays the matching sound, homes the camera and stops coroutines. In demo 1 the slider
 * or finger moves a glass rod, and DataUpDate adds up how far it travels until it triggers the rod
 * animation. Every frame, box clicks go to BoxDo, matched by object name, and finger input goes to
 * MyFingerDo. Back in the YanShi state closes all three demos and resets the sounds.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;
using RENVOZALibs;

public class ar_guangdianxiaoying_v1_s1_c1_2017_8_31 : WL001Base {
	//1.1 View Child
	public AudioSource[] m_Sound;
	public Button[] m_YanshiBtn;

	public Animator m_MainAnimator;
	public Scrollbar m_HuaDongTiao;
	public GameObject m_BoLiBang;
	public BoxCollider[] m_Yanshi_1_Box;
	public GameObject m_Bu;
	/// <summary>
	/// m_TimeStart is the current rod position from 0 to 1, m_TimeEnd its value at the last sample,
	/// and m_LeiJia the total travel.
	/// </summary>
	float m_PassTime;//设置变量存放每0.1秒
	float m_TimeStart;
	float m_TimeEnd;
	float m_LeiJia;

	//新光电效应
	public GameObject[] m_Light;
	bool m_YanShi2_LightChange;
	bool m_YanShi3_LightChange;
	public GameObject m_Yanshi_2_BoxClose;

	TempFingerDoHelper m_TempFinger;

	public GameObject m_UpDaownTiShi;
	public GameObject m_BoLiBangAni;


	//1.3 newUI组件
	public Button[] m_New4Btn;
	public Button m_NewBack;

	#region 根据UI组件走通流程
	public void NewBtn3DDo()
	{
		m_New4Btn [0].onClick.AddListener (delegate {
			LookObjHelper.CameraHoming ();
			// Sound index 0 matches demo 1.
			SoundDoHelper.PlaySound(m_Sound,0);
			LookObjHelper.SetCanDo(false);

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
				YanShiClose_1();
				YanShiClose_2();
				YanShiClose_3();
				SoundDoHelper.InitSound(m_Sound);

				// Also cancels the pending 2 and 3 second delays, so they cannot reopen boxes
				// after a close.
				StopAllCoroutines();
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
	#region 自由调用Btn

	#region 演示数值方法
	/// <summary>
	/// Inits the input.
	/// </summary>
	void InitInput()
	{
		m_HuaDongTiao.onValueChanged.AddListener (delegate(float m) {
			BoLiBangShow(m);
			// Slider moves share m_TimeStart with the finger handlers, so both count toward the
			// travel total.
			m_TimeStart = m;
		});
	}
	/// <summary>
	/// Bos the li bang show.
	/// </summary>
	/// <param name="_Index">Index.</param>
	void BoLiBangShow(float _Index)
	{
		// x is a quarter of the value, so the 0 to 1 slider range maps to x 0 to 0.25.
		m_BoLiBang.transform.localPosition = new Vector3 (_Index/4,m_BoLiBang.transform.localPosition.y,
			m_BoLiBang.transform.localPosition.z);
	}
	/// <summary>
	/// Datas the up date.
	/// </summary>
	void DataUpDate()
	{
		m_PassTime += Time.deltaTime;
		// Samples every 0.1 s; any change since the last sample hides the up/down hint and adds
		// its size to the total.
		if (m_PassTime >= 0.1f) {
			m_PassTime = 0;
			if (m_TimeStart - m_TimeEnd !=0){
				if(m_UpDaownTiShi.gameObject.activeInHierarchy){
					m_UpDaownTiShi.gameObject.SetActive(false);
				}

				m_LeiJia += System.Math.Abs (m_TimeStart - m_TimeEnd);
				// Needs 10 units of travel, such as ten full sweeps of the 0 to 1 range, before
				// the slider hides and the rod animation starts.
				if(m_LeiJia>=10)
				{
					m_LeiJia = 0;
					Debuger.Log("Movingpo glass rod");
					 
					m_HuaDongTiao.gameObject.SetActive (false);
					  
					RodMoveAnimator ();
				};
			}
			m_TimeEnd = m_TimeStart;
		}
	}
	void RodMoveAnimator()
	{
		m_UpDaownTiShi.gameObject.SetActive (false);
		m_BoLiBang.gameObject.SetActive (false);
		m_Bu.gameObject.SetActive (false);

		AnimatorHelper.RefreshPlayAnimator (m_MainAnimator, "YanShi_1_RodMove", null);
		// After the 3 s animation delay the first box becomes clickable and look control returns.
		StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(3f,delegate {
			m_Yanshi_1_Box[0].gameObject.SetActive(true);
			m_TempFinger.CloseAll();
			LookObjHelper.SetCanDo(true);
		}));
 	}
	/// <summary>
	/// Zhis the zhen fu yuan.指针复原
	/// </summary>
	void ZhiZhenFuYuan()
	{
  		m_BoLiBangAni.gameObject.SetActive(true);
		m_Yanshi_1_Box[0].gameObject.SetActive(false);
		AnimatorHelper.RefreshPlayAnimator (m_MainAnimator, "YanShi_1_Close", null);
  	}

	#endregion

	#region 动画演示方法
	//0
	/// <summary>
	/// Yanshis the open_1.演示1
	/// </summary>
	void YanShiOpen_1()
	{
		// Closing first resets state and animator so repeat presses restart cleanly.
		YanShiClose_1 ();

		m_HuaDongTiao.gameObject.SetActive (true);
		m_BoLiBang.gameObject.SetActive (true);
		m_Bu.gameObject.SetActive (true);
		m_LeiJia = 0;

		m_UpDaownTiShi.gameObject.SetActive (true);

		m_TempFinger.OpenAll ();
	}
	void YanShiClose_1()
	{
		m_BoLiBangAni.gameObject.SetActive(false);
		m_UpDaownTiShi.gameObject.SetActive (false);
		m_HuaDongTiao.gameObject.SetActive (false);
		m_BoLiBang.gameObject.SetActive (false);
		m_Yanshi_1_Box[0].gameObject.SetActive(false);
		m_Bu.gameObject.SetActive (false);
		m_LeiJia = 0;

		// Resets the main animator that demos 1 and 2 share.
		AnimatorHelper.InitAni (m_MainAnimator, null);

		m_TempFinger.CloseAll ();
	}
	void CameraSceneShow()
	{
		if (useGUILayout) {
			Debug.Log ("摄像机旋转的显示");
		}
	}
	//1
	/// <summary>
	/// Yanshis the open_2.开灯
	/// </summary>
	void YanShiOpen_2()
	{
		YanShiClose_2 ();
		m_Yanshi_1_Box [1].gameObject.SetActive (true);
	}
	void YanShiClose_2()
	{
		// Clearing the toggle makes the next Yanshi_2_Box click turn the light on again.
		m_YanShi2_LightChange = false;
		m_Light [0].gameObject.SetActive (false);
		m_Yanshi_1_Box [1].gameObject.SetActive (false);
		m_Yanshi_2_BoxClose.gameObject.SetActive (false);
		AnimatorHelper.InitAni (m_MainAnimator, null);
 	}
	void Yanshi_2_ZhiZhenChange()
	{
		AnimatorHelper.RefreshPlayAnimator (m_MainAnimator, "YanShi_2", null);
	}
	void Yanshi_2_ZhiZhenClose()
	{
		AnimatorHelper.RefreshPlayAnimator (m_MainAnimator, "YanShi_2_ZhiZhenClose", null);
	}
	//2.
	void YanShiOpen_3()
	{
		YanShiClose_3 ();
		m_Yanshi_1_Box [2].gameObject.SetActive (true);
	}
	void YanShiClose_3()
	{
		m_YanShi3_LightChange = false;
		m_Light [1].gameObject.SetActive (false);
		m_Yanshi_1_Box[2].gameObject.SetActive(false);
 	}
	#endregion
	#region 公用方法
	/// <summary>
	/// Boxs the do.
	/// </summary>
	void BoxDo()
	{
		BoxBtnHelper.BoxBtnDo (delegate(GameObject m) {
  			switch(m.name)
 			{
 			case "Yanshi_1_Box":
				FangBao(delegate {
				  Debuger.Log(m.name);
					ZhiZhenFuYuan();
				},1);
 				break;
			case "Yanshi_2_Box":
				FangBao(delegate {
					Debuger.Log(m.name);
					// The first click plays the needle clip, hides the box and lights the lamp.
					// After 2 s the light goes off and the close box appears, which replays the
					// needle back.
					m_YanShi2_LightChange = !m_YanShi2_LightChange;
					if(m_YanShi2_LightChange)
					{
						Yanshi_2_ZhiZhenChange();
						m_Yanshi_1_Box[1].gameObject.SetActive(false);
						m_Light[0].gameObject.SetActive(true);
						StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2,delegate {
							m_Yanshi_2_BoxClose.gameObject.SetActive(true);
							m_Light[0].gameObject.SetActive(false);
						}));
					}else
					{	m_Light[0].gameObject.SetActive(false);}

				},1);
				break;
			case "Yanshi_3_Box":
				FangBao(delegate {
					Debuger.Log(m.name);
					// Demo 3 only toggles its light; each click flips it on or off.
					m_YanShi3_LightChange = !m_YanShi3_LightChange;
					if(m_YanShi3_LightChange)
					{
						m_Light[1].gameObject.SetActive(true);
					}else
					{m_Light[1].gameObject.SetActive(false);}
				},1);
				break;
			case "Yanshi_2_BoxClose":
				FangBao(delegate {
					Debuger.Log(m.name);
					m_Yanshi_2_BoxClose.gameObject.SetActive(false);
					Yanshi_2_ZhiZhenClose();
				},1);
				break;
 			}
   		});
	}
	void YanshiBtnInit()
	{
		// Each button opens its own demo and closes the other two, so at most one box set stays
		// active.
		m_YanshiBtn [0].onClick.AddListener (delegate {
			YanShiOpen_1 ();
 			YanShiClose_2();
			YanShiClose_3();
			SoundDoHelper.PlaySound(m_Sound,0);
			LookObjHelper.SetCanDo(false);
			LookObjHelper.CameraHoming();
			StopAllCoroutines();
		});
		m_YanshiBtn [1].onClick.AddListener (delegate {
			YanShiClose_1();
			YanShiOpen_2 ();
			YanShiClose_3();
			SoundDoHelper.PlaySound(m_Sound,1);
			LookObjHelper.SetCanDo(true);
			LookObjHelper.CameraHoming();
			StopAllCoroutines();
		});
		m_YanshiBtn [2].onClick.AddListener (delegate {
			YanShiClose_1();
			YanShiClose_2();
			YanShiOpen_3 ();
			SoundDoHelper.PlaySound(m_Sound,2);
			LookObjHelper.SetCanDo(true);
			LookObjHelper.CameraHoming();
			StopAllCoroutines();
		});
	}
	#endregion
	#endregion

	#region temp代码
	void MyFingerDo()
	{
		m_TempFinger.FingerDo (delegate {
		}, delegate {
		}, 
	   		delegate {
				// Steps of 0.1 clamped to 0 and 1; these write m_TimeStart directly, so the
				// slider's own value is not updated.
				m_TimeStart -=0.1f;
				if(m_TimeStart <= 0f)
				{
					m_TimeStart = 0f;
				}
				BoLiBangShow(m_TimeStart);
			},
	   		delegate {
				m_TimeStart +=0.1f;
				if(m_TimeStart >= 1f)
				{
					m_TimeStart = 1f;
				}
				BoLiBangShow(m_TimeStart);
			},
			delegate {
			},
			delegate {
			},
			delegate {
			});
	}

	#endregion
	#region 系统函数 
	void Awake()
	{
		Debuger.Log ("Photoelectric Effect");
	}
  	void Start () {
		LookObjHelper.SetGuiWei (200, 20, 50);
		// The finger helper is built and closed here, before the first Update uses it.
		m_TempFinger = new TempFingerDoHelper ();
		m_TempFinger.Init (gameObject);
		m_TempFinger.CloseAll ();

		InitNewBtn ();
		InitInput ();
		YanshiBtnInit ();
	}
	void Update()
	{
		BoxDo ();
		DataUpDate ();
		MyFingerDo ();
	}
	#endregion
}
