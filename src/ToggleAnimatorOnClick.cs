/*
 * Gives a toggle a press effect: each value change shrinks animatorObj to scale and then tweens it
 * back to its original scale, and re-enabling restores the original scale. Both DOTween tweens are
 * built in Start, paused and kept alive, so Play and Back only restart them.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;
using DG.Tweening;

/// <summary>
/// 物体缩放
/// </summary>
public class ToggleAnimatorOnClick : MonoBehaviour {

	Toggle toggle;
	public GameObject animatorObj;

	public float scale = 0.8f;

	private Vector3 tempScale;
	private bool isInit;
	DG.Tweening.Tweener tween;
	DG.Tweening.Tweener backTween;
	public float time = 0.1f;

	void Start () {

		// The scale captured here is the target both tweens return to.
		tempScale = animatorObj.transform.localScale;
		toggle = GetComponentInChildren<Toggle>();
		toggle.onValueChanged.AddListener((bool m)=>{
			Play();
		});


		///缩小  一边动画  一边传值
		tween = animatorObj.transform.DOScale(new Vector3(scale, scale, scale), time)
			.OnComplete(()=> {
				//缩小之后恢复原大小
				animatorObj.transform.DOScale(tempScale,time);    
      		});
		// Kept alive so Restart can replay it; its OnComplete builds a new return tween each time
		// it finishes.
		tween.SetAutoKill(false);
		tween.Pause();


		backTween = animatorObj.transform.DOScale(tempScale, time);
		backTween.SetAutoKill(false);
		backTween.Pause();

		isInit = true;
    }

    /// <summary>
    /// On the first enable this runs before Start while isInit is false, so nothing plays.
    /// </summary>
    private void OnEnable() {
        Back();
    }

    void Play (){
		if (isInit) {
			tween.Restart(true);
		}
	}


	void Back () {
		if (isInit) {
			backTween.Restart(true);
		}
	}

}
