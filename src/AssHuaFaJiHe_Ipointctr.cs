using UnityEngine;

/// <summary>
/// 光效
/// </summary>
public class AssHuaFaJiHe_Ipointctr : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        
    }

   // Update is called once per frame
	void Update () {
		
	}
}
