/*
 * Wires the Button on this object so each click plays the Animator state named AniName, plays
 * myClip through this object's AudioSource, shows Obj and hides NoObj. The animation step is
 * skipped when myani is unassigned or AniName is empty, and the sound step when there is no
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 驱动音效
/// </summary>
public class AssHuaFaJiHe_AniCtr91 : MonoBehaviour {

    public  Animator myani;
    public string AniName;
    public GameObject Obj;
    public GameObject NoObj;
    Button mybutton;
   AudioSource mySource;
    public AudioClip myClip;
	// Use this for initialization
	void Start ()
    {
         mybutton = GetComponent<Button>();
        mySource = GetComponent<AudioSource>();
        mybutton.onClick.AddListener(delegate () {
            if (myani && AniName!=string.Empty)
            {
                myani.Play(AniName);
            }
            if (mySource)
            {
                mySource.clip = myClip;
                mySource.Play();
            }
            Obj.SetActive(true);
            NoObj.SetActive(false);
        });
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
