/*
 * Scales a UI element up to 1.1 over half a second on pointer enter. It plays the same kept,
 * paused DOTween tween backwards on exit or disable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class WxlUIAnimator : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	RectTransform rec;
	Tweener ani;

	float max = 1.1f;
	float mix = 1.0f;

	float time = 0.5f;

	void Start(){
		rec = GetComponent<RectTransform> ();

		ani = rec.DOScale (new Vector3 (max, max, max), time );
		ani.SetAutoKill(false);
		ani.Pause ();
	}

	public void OnPointerEnter(PointerEventData eventData){
		ani.PlayForward ();
	}
	public void OnPointerExit(PointerEventData eventData){
		ani.PlayBackwards ();
	}

	void OnDisable(){
		ani.PlayBackwards ();
	}


}
