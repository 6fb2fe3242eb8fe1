using UnityEngine;

public class AssHuaFaJiHe_AniCtr618 : MonoBehaviour {
    public GameObject Text;
	// Use this for initialization
	void Start ()
    {
		
	}
    /// <summary>
    /// Only ever activates Text; nothing here hides it again.
    /// </summary>
    public void SetActive()
    {
        if (Text)
        {
            Text.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
