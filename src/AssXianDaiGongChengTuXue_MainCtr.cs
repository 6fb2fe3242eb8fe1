/*
 * Switches between an original canvas and a second canvas with two content modes. button1 and
 * button2 each show their own object set plus objcommn, hide the other set, the 3D models and a
 * no-show list, and resize the side bar. backUp returns to the original canvas and restarts the 3D
 * models.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssXianDaiGongChengTuXue_MainCtr : MonoBehaviour {
    public GameObject[] obj1;
    public GameObject[] obj2;
    public GameObject[] objcommn;
    public GameObject[] objNoShow1;
    public GameObject[] objNoShow2;
    public GameObject canvas2;
    public GameObject canvasOrigin;
    public GameObject[] ThreeDModel;
    public Image cebianlan;
    public float size1 = 700f;
    public float size2 = 400f;
    public Animator otherAni;
    public string AniName = "New State";
	// Use this for initialization
	void Start () {
		
	}

    void SetActive(GameObject[] obj,bool bl)
    {
        // Empty arrays are skipped; every element must be non-null, or SetActive fails on it.
        if (obj.Length>0)
        {
            for (int i = 0; i < obj.Length; i++)
            {
                obj[i].SetActive(bl);
            }
        }
    }

    public void button1()
    {
        if (cebianlan)
        {
            // The side bar keeps width 226 and takes size1 (700 by default) as its height.
            cebianlan.rectTransform.sizeDelta = new Vector2(226f, size1);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
       
        SetActive(obj1, true);
        SetActive(objcommn, true);
        SetActive(obj2, false);
        // Hidden after obj1 is shown, so anything in both lists ends hidden.
        SetActive(objNoShow1, false);
        SetActive(ThreeDModel, false);
        print("分析");
    }
    public void button2()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226f, size2);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
       
        SetActive(obj2, true);
        SetActive(objcommn, true);
        SetActive(obj1, false);
        // Runs after obj2 is shown, so objects also listed in objNoShow2 end hidden.
        SetActive(objNoShow2, false);
        SetActive(ThreeDModel, false);
        print("作图");
    }
    public void backUp()
    {
        print("backup");
        canvas2.SetActive(false);
        canvasOrigin.SetActive(true);
        // Turning the models off and then on again fires their components' OnEnable, so any reset
        // logic there runs.
        SetActive(ThreeDModel, false);
        SetActive(objcommn, true);
        SetActive(ThreeDModel, true);
        if (otherAni)
        {
            // Plays the state named by AniName, only when otherAni is assigned.
            otherAni.Play(AniName);
        }
        
    }
}
