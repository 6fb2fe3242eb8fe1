using UnityEngine;
using DG.Tweening;

/// <summary>
/// Attaching this component has no effect.
/// </summary>
public class Obj_Move : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	

         
	}
}
