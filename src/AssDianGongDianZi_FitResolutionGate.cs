/*
 * Shows the canvas reference width and a screen resolution in three Text fields and, when CanScale
 * is set, scales every object in obj uniformly by screen width / 1920.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDianGongDianZi_FitResolutionGate : MonoBehaviour {
    public Text m, m1, m2;
    public GameObject[] obj;
    float y, x;
    public bool CanScale = false;
	// Use this for initialization
	void Start ()
    {       
        m2.text = GetComponent<CanvasScaler>().referenceResolution.x + "";       
        Resolution[] resolutions = Screen.resolutions;
        // Each pass overwrites the last, so the final entry of Screen.resolutions is the one shown
        // and used.
        foreach (var res in resolutions)
        {
            y = res.width;
            m.text = res.height + "";           
            m1.text = res.width + "";
        }
        // Example: width 1280 gives x ≈ 0.667; an empty resolutions list leaves y at 0, so the
        // scale becomes 0.
        x = y / 1920;
       
       
        if (CanScale)
        {
            foreach (var item in obj)
            {
                item.transform.localScale = new Vector3(x, x, x);
            }
        }
        
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
