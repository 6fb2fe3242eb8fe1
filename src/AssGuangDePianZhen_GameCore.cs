/*
 * Moves the main camera between stored poses and times panels around those moves. Start snapshots
 * the poses. The public methods tween the camera to a pose over t seconds with iTween and switch
 * objects on or off after matching delays. Update shows or hides the gainian button, gainian and
 * Inum by how close the camera sits to each pose. canVoices, set by the three FinalCtr methods,
 * gates audio in fenxiBegin, and canShouText, which those methods and fenxiActive clear, is read
 * by the letter typing script.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System.Text;
public class AssGuangDePianZhen_GameCore : MonoBehaviour
{
	public AssGuangDePianZhen_GameCtr myctr;
	public Camera main;
	public GameObject blackcamera, applycamera;
	/// <summary>
	/// Filled once by recordPos at Start; these serve both as tween targets and as the reference
	/// points judgePos compares against.
	/// </summary>
	private Vector3 mainPos,blackcameraPos,applycameraPos,yanjingtargetPos;
	private Quaternion yanjingtargetRot,mainRota,blackcameraRot, applycameraRot;
	private Vector3 pukePos,maobiPos;
	private Quaternion pukeRot,maobiRot,jingjia1Rot,jingjia2Rot;
	public GameObject gainian;
	public AudioSource myaudio;
	public AudioClip clip1;
	private string GainianWord,GainianWord2;
	private char[] GainianTemp;
	public Text GainianText;
	private StringBuilder Gainianbuild1;
	private bool CanAppand;
	public GameObject m_buttonGainian,MyapplyObj;
	public bool canShouText;
	private bool canVoices;
	public GameObject Inum;
	public float t;
	private bool showGainian;
	private float index;
   
	void Start ()
	{
      
        ini();
		recordPos();
	}
	void ini(){
		myani = MyapplyObj.GetComponent<Animator> ();
		GainianWord = "1、自然光与偏振光：光是横波，具有偏振性。在垂直于光传播方向的平面内，光振动各方向振幅都相等的为自然光；只在某一方向有光振动的为线偏振光；各方向光振动都有，但振幅不同的光叫部分偏振光。2、起偏与检偏：自然光通过某种装置后转变成偏振光的这一过程叫做起偏。起偏方法通常有两种，一种是通过3、马吕斯定律：光强为I0的线偏振光，当其振动方向与偏振片的偏振化方向的成a角时，则透过偏振片的光强为：";
        
	}
	void recordPos(){
		mainPos = main.transform.position;
		blackcameraPos = blackcamera.transform.position;
		mainRota = main.transform.rotation;
		blackcameraRot = blackcamera.transform.rotation;
		applycameraPos = applycamera.transform.position;
		applycameraRot = applycamera.transform.rotation;
		yanjingtargetPos = yanjingtarget.transform.position;
		yanjingtargetRot = yanjingtarget.transform.rotation;
		pukePos = puke.transform.position;
		maobiPos = maobi.transform.position;
		pukeRot = puke.transform.rotation;
		maobiRot = maobi.transform.rotation;
		jingjia1Rot = jingjia1.transform.rotation;
		jingjia2Rot = jingjia2.transform.rotation;
	}
	public void SetIToZero(){
		myctr.i = 0;
	}
	public void moveToBlackBoard(){
		// Position and rotation tweens share duration t, so the camera reaches blackcameraPos
		// after t seconds, which is when Update starts showing the gainian button.
		iTween.MoveTo (main.gameObject, blackcameraPos, t);
		iTween.RotateTo (main.gameObject, blackcameraRot.eulerAngles, t);
	}
	public void moveToApplycamera(){
		iTween.MoveTo (main.gameObject,applycameraPos , t);
		iTween.RotateTo (main.gameObject, applycameraRot.eulerAngles, t);
	}
	public void gainianActive(){
		StartCoroutine (Active (gainian, 0, true));
	}
	/// <summary>
	/// Points within 0.05 units count as equal, e.g. a camera 0.03 away counts as arrived, since a
	/// tween may not land exactly on the target.
	/// </summary>
	bool judgePos(Vector3 blackborad,Vector3 des){
		float tempi = Vector3.Distance (blackborad, des);
		if (tempi < 0.05f) {
			return true;
		} else {
			return false;
		}
	}
	public void fenxiActive(){
		canShouText = false;
	}
	IEnumerator Active(GameObject obj,float time,bool canShouText1){
		yield return new WaitForSeconds (time);
		if (obj && canShouText1) {
			
			obj.SetActive (true);
		}
	}
	public void InumOccer(){
		// At the start pose Inum shows at once; otherwise the wait is t, the length of a camera
		// tween, because Update keeps hiding Inum while the camera is away.
		if (judgePos (main.transform.position, mainPos)) {

			StartCoroutine (Active (Inum, 0, true));
			print(t+"__"+true);
		} else {
			StartCoroutine (Active (Inum, t, true));
			print(0+"__"+true);
		}
	}
	public void moveToMainCamera(){
		iTween.MoveTo (main.gameObject, mainPos, t);
		iTween.RotateTo (main.gameObject, new Vector3(9.8333f,49.9146f,0), t);
	}
	public void fenxiBegin(){
		SetIToZero ();
		if (clip1) {
			myaudio.clip = clip1;
		}

		// canVoices is only set true by fenxiFinalCtr, so the clip plays only after that path has
		// run.
		if (canVoices) {
			myaudio.Play ();
		}
	}
	void applyCtr(){
		foreach (GameObject a in applyObj) {
			a.SetActive (false);
		}
		StartCoroutine(applyAni ());
			}
	void pukeAni(){
		myani.Play("pukeAnimation");
	}
	public void applyFinalCtr(){
		canVoices = false;
		canShouText = false;
		applyCtr ();
		StartCoroutine (fenxiClose ());
	}
	public void fenxiFinalCtr(){
		
		canVoices = true;
		canShouText = false;
		Applyplaynone ();
		moveToMainCamera ();
		SetIToZero ();
		InumOccer ();
		StartCoroutine (fenxiClose ());
	}
	public void yanshiFinalCtr(){

		canVoices = false;
		canShouText = false;
		moveToMainCamera ();
		Applyplaynone ();
	}
	IEnumerator fenxiClose(){
		yield return new WaitForSeconds (t);
		gainian.SetActive (false);
	}
	IEnumerator applyAni(){
		StartCoroutine(fenxiClose ());
		// Skips the move when the camera already sits at the apply pose; otherwise waits t for the
		// tween before playing pukeAnimation.
		if (judgePos (main.transform.position, applycameraPos)) {
			pukeAni ();
		} else {
			moveToApplycamera ();
			yield return new WaitForSeconds (t);
			pukeAni ();
		}
	}
	IEnumerator applynone(){
		yield return new WaitForSeconds (t / 1.1f);
		myani.Play ("New State");
		yield return new WaitForSeconds (t );
		myani.Play ("New State");
		yield return new WaitForSeconds (t / 0.9f);
	}
	public GameObject[] applyObj;
	public GameObject yanjing,yanjingtarget, puke,maobi,jingjia1,jingjia2;
	Animator myani;
	public void Applyplaynone(){
		myani.Play ("New State");
		StartCoroutine (applynone ());
	}
	void Update ()
	{
		// Leaving the blackcamera pose both hides the gainian button and closes gainian.
		if (judgePos (main.transform.position, blackcameraPos)) {
			m_buttonGainian.gameObject.SetActive (true);
		} else {
			m_buttonGainian.gameObject.SetActive (false);
			gainian.SetActive (false);
		}
		if (!judgePos (main.transform.position, mainPos)) {
			Inum.SetActive (false);
		}
	}
}
