/*
 * Wraps an Animator so callers can play the playId state chosen by index, disable the Animator to
 * stop it, or restart from playId[0].
 */
using UnityEngine;

public class AnimatorForLua : MonoBehaviour {
	public Animator myAnimator;
	private int aniNum;
	public string[] playId=new string[2];

	void Start() {
		aniNum = playId.Length;
	}
	//播放动画
	public void PlayAni(int index) {
		myAnimator.enabled=true;
		myAnimator.Play(playId[index]);
		Debug.Log(index);
	}
	//关闭动画
	public void StopAni() {
		myAnimator.enabled=false;
	}
	//初始化动画
	public  void ini() {
		myAnimator.enabled = true;
		myAnimator.Play(playId[0]);
	}

	void Update() {

	}
}
