/*
 * Spins testT while isRotate is true; the public BeginRotate and EndRotate methods switch that
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class test : MonoBehaviour {

    bool isRotate;
    

    public Transform testT;

    void Start()
    {
        isRotate = false;
    }

	// Update is called once per frame
	void Update ()
    {
		if (isRotate)
        {
            // Turns 15 degrees per frame, so the speed follows the frame rate.
            testT.Rotate(Vector3.forward,15);
        }
	}

    public void BeginRotate()
    {
        isRotate = true;
    }

    public void EndRotate()
    {
        isRotate = false;
    }
}
