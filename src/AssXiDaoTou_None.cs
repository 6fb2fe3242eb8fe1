using UnityEngine;

/// <summary>
/// Empty marker component; the game finds label holders by looking for it.
/// </summary>
public class AssXiDaoTou_None : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
