/*
 * Squeezes a spring and its parent's box collider in step. OnTriggerGetObj starts two copies of
 * one coroutine that take a factor from 1 down toward 0.5 and back. One copy writes the factor to
 * the spring's z scale and the other to the collider's x size, at a per-frame step taken from
 * DongLiangShouHengCarAI.GetForce.
 */
using UnityEngine;
using System.Collections;
using RENVOZALibs;

public class ar_dongliangshouheng_tanhuang : MonoBehaviour {
	private BoxCollider m_Che1BoxCollider;
	/// <summary>
	/// TriggerEnter 公共方法
	/// </summary>
	/// <param name="collider">Collider.</param>

	private void OnTriggerEnter(Collider collider)
	{
		Debuger.Log (string.Format ("弹簧名字：{0}", collider.gameObject.name));
	}
	public void OnTriggerGetObj()
	{
		SpringChangeUse (GetForce ());
		BoxCliChange (GetForce ());
	}
	/// <summary>
	/// Boxs the cli change.
	/// </summary>
	/// <param name="_Range">Range.</param>
	void BoxCliChange(float _Range)
	{
		StartCoroutine (SpringChange (_Range, (float m) => {
			// Width is 4/5 of the factor, so a factor of 1 gives 0.8.
			m_Che1BoxCollider.size = new Vector3 (m/5*4, 0.3f, 0.35f);
		}));
	}
	void SpringChangeUse(float _Range)
	{
		StartCoroutine (SpringChange (_Range, (float m) => {
			gameObject.transform.localScale = new Vector3 (1f, 1f, m);
		}));
	}


	IEnumerator SpringChange(float _Range,System.Action<float>_Do)
	{
		int springState = 0;

		float tempRange = 1;
		while (true) {
			_Do (tempRange);

			// The clamped 0.5 is raised again in the same pass before _Do sees it. With a step of
			// 0.25 the callback gets 1, 0.75, 0.75, then 1. A step of zero or less never ends the
			// loop.
			if (springState.Equals(0)) {
				tempRange -= _Range;
				yield return null;
				if (tempRange <= 0.5f) {
					tempRange = 0.5f;
					springState = 1;
				}
			}
			if (springState.Equals(1)) {
				tempRange += _Range; 
				yield return null;
				if (tempRange >= 1) {
					tempRange = 1;
					_Do (tempRange);
					break;
				}
			}
		}
	}
	float GetForce()
	{
		return DongLiangShouHengCarAI.GetForce();
	}
	#region 系统函数
	private void Awake()
	{
	}
	private void Start()
	{
		// The parent must have a BoxCollider.
		m_Che1BoxCollider = gameObject.transform.parent.GetComponent<BoxCollider> ();
	}
	private void FixedUpdate()
	{
	}
	private void Update()
	{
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
