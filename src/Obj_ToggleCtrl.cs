/*
 * Mirrors a toggle's state onto a set of objects: on activates them all and off deactivates them
 * all. Nothing changes until the toggle's value first changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obj_ToggleCtrl : MonoBehaviour {


    public GameObject[] showObjs;

    Toggle toggle;
	// Use this for initialization
	void Start () {

        Init();
	}

    private void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    void ShowMoldule(bool isShow)
    {
        foreach (var obj in showObjs)
        {
            obj.SetActive(isShow);
        }
    }
}
