/*
 * Gives five public entry points that each act on one assigned object: the three pic methods
 * switch their picture on and the two model methods switch their model off. Each method does
 * nothing when its field is unassigned, and none of them reverses its own change.
 */
using UnityEngine;

public class AssHuaFaJiHe_AniCtr_515 : MonoBehaviour {
    public GameObject pic1;
    public GameObject pic2;
    public GameObject pic3;

    public GameObject model1;
    public GameObject model2;
    // Use this for initialization
    void Start () {
		
	}
	
    public void SetPic1Visible()
    {
        if(pic1)
        {
            pic1.gameObject.SetActive(true);
        }
    }
    public void SetPic2Visible()
    {
        if (pic2)
        {
            pic2.gameObject.SetActive(true);
        }
    }
    public void SetPic3Visible()
    {
        if (pic3)
        {
            pic3.gameObject.SetActive(true);
        }
    }

    public void SetModel1InVisible()
    {
        if(model1)
        {
            model1.SetActive(false);
        }
    }
    public void SetModel2InVisible()
    {
        if (model2)
        {
            model2.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
