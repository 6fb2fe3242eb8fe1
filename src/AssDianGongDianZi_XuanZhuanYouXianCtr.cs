/*
 * Drives a rotating-arrow and sine-curve display from a phase slider and an amplitude slider. The
 * phase value counts as a fraction of a turn, so value*360 is shown in degrees. Every height is
 * scaled by amplitude*0.5+1. Each Update reads both sliders, checks AniCtr's progress, then places
 * the graphics either from the sliders alone or, while isAniCtrQuXian is set, from QuxianAni's
 * fillAmount. The play button starts, pauses or restarts AniCtr's "PlayAni" state, and any slider
 * change resets AniCtr to "New State".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssDianGongDianZi_XuanZhuanYouXianCtr : MonoBehaviour
{
		public Image Ima_curve;
		public Slider mSlider_amplitude;
		public Slider mSlider_phase;
		public Image myline;
		public Image YuanXuXian;
		public Image lineArrow;
		public Image lineVer;
		public Animator AniCtr;
		public Animator cebiankuaiAni;
		private float valueSlider_amplitude;
		private float valueSlider_phase;
		public Button PlayBtn;
		public Image Coverbtn;
		private int indexScale;
		public Image QuxianAni;
		private bool isAniCtrQuXian;
		public Text dushuResult;
		public Text dushuResult2;
		public Text Uword;
		public RectTransform content;
		AnimatorStateInfo info;
		public Image ArrowUp_Up;
		public Image ArrowUp_Down;
		public RectTransform wordULeft;
		public Image ArrowDown_Up;
		public Image ArrowDown_Down;
		public RectTransform TextRightwt;
		public Image lineRightActive;
		public Text RightDushu;
		public Text fuzhiDushu;
		public Image progressImg;
		public Image ratioDegree;
		public Image ratiodegreearrow;
		/// <summary>
		/// Scales normalizedTime in the end-of-play test in SetProgressValue; a larger value ends
		/// the animation sooner.
		/// </summary>
		public float Float_ValueAniStopCompensation = 1.3f;
		/// <summary>
		/// Scales normalizedTime when filling progressImg; it is kept apart from the stop value so
		/// each can be tuned alone.
		/// </summary>
		public float Float_ValueAniCompensation = 1.3f;
		bool isBofangWanCheng;//false是没有播放完，true表示播放完成
		/// <summary>
		/// Latch so the stop actions in SetProgressValue run once per finish; the play handler
		/// clears it on each start.
		/// </summary>
		bool canBofang;
		public Transform Content2;
		int indexScale2;
		void Start()
		{
				ini();
		}

		/// <summary>
		/// Listeners are added here each time this runs, so a second call would fire every handler
		/// twice.
		/// </summary>
		void ini()
		{
				isAniCtrQuXian = false;
				isBofangWanCheng = false;
				canBofang = false;
				indexScale = 0;
				PlayBtn.onClick.AddListener(() => { mBtPlayEvent3(); });
				mSlider_amplitude.onValueChanged.AddListener(Toggleevent);
				mSlider_phase.onValueChanged.AddListener(Toggleevent);
				MakeBiaoZhuDespear();
		}
		public void StartAni()
		{
				cebiankuaiAni.Play("AniStart");
		}
		/// <summary>
		/// The value argument is ignored; the sliders are read again in Update. Stopping coroutines
		/// cancels the pending WaitForFalse, so the static layout returns at once.
		/// </summary>
		private void Toggleevent(float k)
		{
				AniCtr.Play("New State");
				isAniCtrQuXian = false;
				MakeBiaoZhuDespear();
				AniCtr.speed = 1f;
				progressImg.fillAmount = 0;
				StopAllCoroutines();
				QuxianAni.gameObject.SetActive(false);
		}
		private void mBtPlayEvent3()
		{
				QuxianAni.gameObject.SetActive(true);
				AniCtr.speed = 1f;
				info = AniCtr.GetCurrentAnimatorStateInfo(0);
				// Three cases follow: idle in "New State" starts playback; an active Coverbtn
				// means playback is running, so the click pauses it; a finished run is rebound and
				// played from the start.
				if (isBofangWanCheng == false)
				{
						if (info.IsName("New State"))
						{
								Coverbtn.gameObject.SetActive(true);
								AniBegin();
								AniCtr.speed = 1f;
								MakeBiaoZhuDespear();
								canBofang = false;
						}
						else
						{
								// Coverbtn being active is the only record that playback is
								// running; pausing hides it, and starting shows it.
								if(Coverbtn.gameObject.activeInHierarchy)
								{
										AniCtr.speed = 0;
										Coverbtn.gameObject.SetActive(false);
										StopAllCoroutines();
										SetSomthingWhenAniStop();
								}
								else
								{
										Coverbtn.gameObject.SetActive(true);
										AniBegin();
										AniCtr.speed = 1f;
										MakeBiaoZhuDespear();
										canBofang = false;
								}
						}
				}
				else
				{
						// Rebind returns the animator to its default state before AniBegin replays
						// "PlayAni".
						StopAllCoroutines();
						Coverbtn.gameObject.SetActive(true);
						AniCtr.Rebind();
						AniBegin();
						AniCtr.speed = 1;
						SetSomthingWhenAniStop();
						MakeBiaoZhuDespear();
						canBofang = false;
				}
		}

		void SetProgressValue()
		{
				AnimatorStateInfo info = AniCtr.GetCurrentAnimatorStateInfo(0);//返回当前动画的相关信息
				if (info.IsName("PlayAni"))
				{
						// Example: with compensation 1.3 and phase 0.5, the limit is 1.5, so the
						// run ends once normalizedTime passes about 0.577. Freezing speed at 0
						// keeps the last frame on screen.
						if (info.normalizedTime * 2 * Float_ValueAniStopCompensation > valueSlider_phase + 1f)
						{
								isBofangWanCheng = true;
								if (canBofang == false)
								{
										AniCtr.speed = 0;
										progressImg.fillAmount = 0;
										canBofang = true;
										Coverbtn.gameObject.SetActive(false);
								}
						}
						else
						{
								isBofangWanCheng = false;
								// The fill starts only after normalizedTime*1.3 passes the phase.
								// Example: phase 0.2 and normalizedTime 0.5 give 0.65-0.2 = 0.45.
								if (progressImg.fillAmount < 0.99f && info.normalizedTime * Float_ValueAniCompensation > mSlider_phase.value)
								{
										progressImg.fillAmount = info.normalizedTime * Float_ValueAniCompensation - mSlider_phase.value;
								}
						}
				}
				else
				{
						isBofangWanCheng = false;
				}
		}
		void AniBegin()
		{
				isAniCtrQuXian = true;
				AniCtr.Play("PlayAni");
				StartCoroutine(WaitForFalse());
		}
		/// <summary>
		/// Ten seconds after a start, clearing isAniCtrQuXian makes Update go back to the
		/// slider-driven layout; a pause stops this coroutine so the animated layout stays.
		/// </summary>
		IEnumerator WaitForFalse()
		{
				ratioDegree.fillAmount = 0;
				ratiodegreearrow.gameObject.SetActive(false);
				yield return new WaitForSeconds(10);
				ratiodegreearrow.gameObject.SetActive(false);
				isAniCtrQuXian = false;
		}
		/// <summary>
		/// An odd count zooms content in and an even count zooms it back; iTween eases the scale
		/// over 2 seconds, but the position jumps at once.
		/// </summary>
		public void ButtonScale()
		{
				indexScale++;
				if (indexScale % 2 == 1)
				{
						iTween.ScaleTo(content.gameObject, new Vector3(1.15f, 1.12f, 1), 2f);
						content.localPosition = new Vector3(60, 50, 0);
				}
				else
				{
						iTween.ScaleTo(content.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 2f);
						content.localPosition = new Vector3(0, 0, 0);
				}
		}
		public void ButtonScaleTwo()
		{
				indexScale2++;
				if (indexScale2 % 2 == 1)
				{
						iTween.ScaleTo(Content2.gameObject, new Vector3(1.5f, 1.5f, 1), 2f);
						Content2.localPosition = new Vector3(60, 0, 0);
				}
				else
				{
						iTween.ScaleTo(Content2.gameObject, new Vector3(1f, 1f, 1f), 2f);
						Content2.localPosition = new Vector3(0, 0, 0);
				}
		}
		/// <summary>
		/// Sliders are read first so both layout methods below use this frame's values. Only one of
		/// the two branches runs each frame.
		/// </summary>
		private void Update()
		{
				SetSomeValue();
				SetProgressValue();
				if (!isAniCtrQuXian)
				{
						SetSomethingWithoutAniPlaying();
				}
				if (isAniCtrQuXian)
				{
						SetSomethingWhenAniPlaying();
				}
		}
		void SetSomeValue()
		{
				valueSlider_amplitude = mSlider_amplitude.value;
				valueSlider_phase = mSlider_phase.value;


				// Example: a phase of 0.25 shows as "90°" in all four labels.
				dushuResult.text = (valueSlider_phase * 360f).ToString("0") + "°";
				dushuResult2.text = (valueSlider_phase * 360f).ToString("0") + "°";
				RightDushu.text = (valueSlider_phase * 360f).ToString("0") + "°";
				fuzhiDushu.text = (valueSlider_phase * 360f).ToString("0") + "°";
		}
		private void MakeBiaoZhuDespear()
		{
				TextRightwt.gameObject.SetActive(false);
				wordULeft.gameObject.SetActive(false);
				ArrowUp_Up.gameObject.SetActive(false);
				ArrowUp_Down.gameObject.SetActive(false);
				ArrowDown_Up.gameObject.SetActive(false);
				ArrowDown_Down.gameObject.SetActive(false);
		}
		/// <summary>
		/// The sign of the curve height at the current fill picks which arrow pair shows and
		/// whether lineRightActive is mirrored. A fill of 0.5 gives 4π, so 0.125 lands on sin(π/2)
		/// = 1, a peak that takes the first branch.
		/// </summary>
		private void SetSomthingWhenAniStop()
		{
				TextRightwt.gameObject.SetActive(true);
				wordULeft.gameObject.SetActive(true);
				if (370f * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (mSlider_amplitude.value * 0.5f + 1f) * 0.5f > 0)
				{
						ArrowUp_Up.gameObject.SetActive(true);
						ArrowUp_Down.gameObject.SetActive(false);
						ArrowDown_Up.gameObject.SetActive(false);
						ArrowDown_Down.gameObject.SetActive(true);
						wordULeft.localPosition = new Vector3(-288, 370 * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.25f, 0);
						lineRightActive.rectTransform.localScale = new Vector3(-1, 1, 1);
				}
				else
				{
						ArrowUp_Up.gameObject.SetActive(false);
						ArrowUp_Down.gameObject.SetActive(true);
						ArrowDown_Up.gameObject.SetActive(true);
						ArrowDown_Down.gameObject.SetActive(false);
						lineRightActive.rectTransform.localScale = new Vector3(1, 1, 1);
						wordULeft.localPosition = new Vector3(-288, 370 * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.25f, 0);
				}
				// The right label moves 380 units per unit of fill*2-phase. It is hidden when that
				// lead times 370 passes 383 units, or when fill*2 is still below the phase.
				TextRightwt.localPosition = new Vector3(367 + 380 * (QuxianAni.fillAmount * 2 - valueSlider_phase) , -22, 0);
				lineRightActive.fillAmount = Mathf.Abs(Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f)) * 0.175f;
				if ((370 * (QuxianAni.fillAmount * 2 - valueSlider_phase) > 383)||(QuxianAni.fillAmount * 2 < valueSlider_phase))
				{
						TextRightwt.gameObject.SetActive(false);
				}
		}
		/// <summary>
		/// Scales and shifts the curve for the current sliders. The arrow, marker and labels follow
		/// the fill only inside a window from phase/2 up to just over half a fill past it, which is
		/// one full turn starting at the phase.
		/// </summary>
		private void SetSomethingWhenAniPlaying()
		{
				QuxianAni.GetComponent<RectTransform>().localScale = new Vector3(0.56f, 1f + valueSlider_amplitude * 0.5f, 1);
				QuxianAni.GetComponent<RectTransform>().localPosition = new Vector3(189 - valueSlider_phase * 382, 2, 0);
				if ((QuxianAni.fillAmount > valueSlider_phase / 2) && (QuxianAni.fillAmount < valueSlider_phase / 2 + 0.501f))
				{
						myline.GetComponent<RectTransform>().localPosition = new Vector3(0, 370f * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f + 2.5f, 0);
						YuanXuXian.GetComponent<RectTransform>().localScale = new Vector3(1f + valueSlider_amplitude * 0.5f, 1f + valueSlider_amplitude * 0.5f, 1);
						ratiodegreearrow.gameObject.SetActive(true);
						// The 0.05 offset and % 1 keep the fill in one turn. Example: fill 0.3
						// gives 0.55.
						ratioDegree.fillAmount = (QuxianAni.fillAmount * 2 - 0.05f) % 1;
						// Quaternion.EulerAngles takes radians, so fill*4π is the turn angle,
						// shifted by the same 0.1π as the degree arrow.
						ratiodegreearrow.rectTransform.localRotation = Quaternion.EulerAngles(new Vector3(0, 0, QuxianAni.fillAmount * 4 * Mathf.PI - 2 * Mathf.PI + 0.1f * Mathf.PI));
						lineArrow.GetComponent<RectTransform>().localScale = new Vector3(1f + valueSlider_amplitude * 0.5f, 1f, 1);
						lineArrow.GetComponent<RectTransform>().localRotation = Quaternion.EulerAngles(new Vector3(0, 0, QuxianAni.fillAmount * 4 * Mathf.PI));
						if (370f * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (mSlider_amplitude.value * 0.5f + 1f) * 0.5f > 0)
						{
								lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2(370f * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f, 5);
								lineVer.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
						}
						else
						{
								lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2(-370f * Mathf.Sin(QuxianAni.fillAmount * 4 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f, 5);
								lineVer.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
						}
						Uword.GetComponent<RectTransform>().localPosition = new Vector3(-535, 370f * Mathf.Sin(QuxianAni.fillAmount * 4 * 3.1415926f) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f + 20, 0);
				}
		}
		/// <summary>
		/// Places everything straight from the phase: one full phase moves the curve and label
		/// 382.5 units left and turns lineArrow by 2π radians.
		/// </summary>
		private void SetSomethingWithoutAniPlaying()
		{
				if (valueSlider_phase < 0.1f)
				{
						ratiodegreearrow.gameObject.SetActive(false);
				}
				else
				{
						ratiodegreearrow.gameObject.SetActive(true);
				}
				// The degree ring fills with the phase fraction; below 0.1 its arrow is hidden.
				ratioDegree.fillAmount = valueSlider_phase / 1;
				ratiodegreearrow.rectTransform.localRotation = Quaternion.EulerAngles(new Vector3(0, 0, valueSlider_phase * 2 * Mathf.PI - 2 * Mathf.PI + 0.1f * Mathf.PI));
				RightDushu.rectTransform.localPosition = new Vector3(245 - valueSlider_phase * 382.5f, -26, 0);
				Ima_curve.GetComponent<RectTransform>().localPosition = new Vector3(504 - valueSlider_phase * 382.5f, -4, 0);
				Ima_curve.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 1f + valueSlider_amplitude * 0.5f, 1);
				myline.GetComponent<RectTransform>().localPosition = new Vector3(0, 370f * Mathf.Sin(valueSlider_phase * 2 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f + 2.5f, 0);
				YuanXuXian.GetComponent<RectTransform>().localScale = new Vector3(1f + valueSlider_amplitude * 0.5f, 1f + valueSlider_amplitude * 0.5f, 1);
				lineArrow.GetComponent<RectTransform>().localScale = new Vector3(1f + valueSlider_amplitude * 0.5f, 1f, 1);
				lineArrow.GetComponent<RectTransform>().localRotation = Quaternion.EulerAngles(new Vector3(0, 0, valueSlider_phase * 2 * Mathf.PI));
				// sizeDelta cannot hold a negative width, so the bar keeps the absolute height and
				// is mirrored with localScale x = -1 when the sine is negative.
				if (370f * Mathf.Sin(valueSlider_phase * 2 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f > 0)
				{
						lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2(370f * Mathf.Sin(valueSlider_phase * 2 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f, 5);
						lineVer.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				}
				else
				{
						lineVer.GetComponent<RectTransform>().sizeDelta = new Vector2(-370f * Mathf.Sin(valueSlider_phase * 2 * Mathf.PI) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f, 5);
						lineVer.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
				}
				Uword.GetComponent<RectTransform>().localPosition = new Vector3(-540, 370f * Mathf.Sin(valueSlider_phase * 2 * 3.1415926f) * (valueSlider_amplitude * 0.5f + 1f) * 0.5f + 20, 0);
		}
}
