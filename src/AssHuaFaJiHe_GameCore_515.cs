using UnityEngine;

public class AssHuaFaJiHe_GameCore_515 : MonoBehaviour {
    public GameObject model1;
    public GameObject model2;
	// Use this for initialization
	void Start () {
		
	}
    /// <summary>
    /// Event targets that only show models. Null fields are ignored.
    /// </summary>
    public void SetModel1Visible()
    {
        if(model1)
        {
            model1.SetActive(true);
        }
    }
    public void SetModel2Visible()
    {
        if(model2)
        {
            model2.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
