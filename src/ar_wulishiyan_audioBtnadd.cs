/*
 * Hooks this object's Button, if it has one, to play the sound named after soundObjs' GameObject;
 * nothing plays when soundObjs is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_wulishiyan_audioBtnadd : MonoBehaviour {
  private  Button myBtn;
    public GameObject soundObjs;
	// Use this for initialization
	void Start () {
        myBtn = GetComponent<Button>();
        if (myBtn!=null)
        {
           myBtn.onClick.AddListener(playSounds);
        }
	}

    void playSounds()
    {
        if (soundObjs!=null)
        {
            WxlManagerCtrl.SoundManager.Play(soundObjs.name);
        }
        
    }

}
