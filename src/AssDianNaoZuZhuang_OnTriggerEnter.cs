/*
 * Marks a destination slot ready while the part whose name equals this slot's name minus its first
 * three characters is inside its trigger.
 */
using UnityEngine;

public class AssDianNaoZuZhuang_OnTriggerEnter : MonoBehaviour {
    private AssDianNaoZuZhuang_MyGameCtr mygamectr;

	// Use this for initialization
	void Start () {
        mygamectr = FindObjectOfType<AssDianNaoZuZhuang_MyGameCtr>();
	}
	
	void OnTriggerEnter(Collider collider)
    {
        // Substring throws if the slot name is shorter than three characters.
        if (transform.name.Substring(3) == collider.gameObject.name)
        {
            mygamectr.canRetset = true;
        }
    }

	void OnTriggerExit(Collider collider)
    {
        if (transform.name.Substring(3) == collider.gameObject.name)
        {
            mygamectr.canRetset = false;
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
