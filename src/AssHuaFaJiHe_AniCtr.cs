using UnityEngine;

public class AssHuaFaJiHe_AniCtr : MonoBehaviour {

    public GameObject Model;
	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// Called as an animation event. A null Model is ignored.
    /// </summary>
    public void setModelInvisble()
    {
        if (Model)
        {
            Model.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update ()
    {
		
	}
}
