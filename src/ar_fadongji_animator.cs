/*
 * Switches an engine between idle and running. Open hides body 0, shows body 1, resets each
 * animator and starts "QiGang" on four of them at staggered points in the cycle; Close swaps the
 * bodies back and resets the animators.
 */
using UnityEngine;

public class ar_fadongji_animator : MonoBehaviour {
	//1.1 View Child
	public GameObject[] m_Body;
	
	public Animator[] m_FaDongJiAni;

	//系统调用
	/// <summary>
	/// Fas the dong ji open.
	/// </summary>
	public void FaDongJiOpen()
	{
		// Needs at least two bodies and four animators.
		m_Body [0].gameObject.SetActive (false);
		m_Body [1].gameObject.SetActive (true);
		foreach (Animator item in m_FaDongJiAni) {
			InitAni (item);
		}
		// Offsets are 0, 0.125, 0.25 and 0.375 of the normalised clip, an eighth of a cycle apart.
		m_FaDongJiAni [0].Play ("QiGang",0,0);
		m_FaDongJiAni [1].Play ("QiGang",0,0.25f/2);
		m_FaDongJiAni [2].Play ("QiGang",0,0.25f);
		m_FaDongJiAni [3].Play ("QiGang",0,0.25f/2+0.25f);
	}
	public void FaDongJiClose()
	{
		m_Body [0].gameObject.SetActive (true);
		m_Body [1].gameObject.SetActive (false);
		foreach (Animator item in m_FaDongJiAni) {
			InitAni (item);
		}
	}
	void InitAni(Animator _Ani)
	{
		// Replaying "New State" and evaluating at once clears any running clip.
		_Ani.Play ("New State");
		_Ani.Update (0);
	}
}
