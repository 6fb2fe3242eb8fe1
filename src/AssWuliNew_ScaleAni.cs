using UnityEngine;

/// <summary>
/// Empty behaviour; it adds no logic to its object.
/// </summary>
public class AssWuliNew_ScaleAni : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
