/*
 * Locks a question's answer buttons after the first click: every child button gets a listener that
 * makes all of them non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubjectController : MonoBehaviour {

    Button[] GQ_PHX_Btns;
    string GQ_PHX_Answer;
	// Use this for initialization
	void Start ()
    {
        Init();
	}

    void Init()
    {
        // Collects the buttons once at Start, so buttons added later are neither hooked nor
        // locked.
        GQ_PHX_Btns = GetComponentsInChildren<Button>();
        foreach (Button item in GQ_PHX_Btns)
        {
            item.onClick.AddListener(SetInteractableFalse);
        }
    }

    void SetInteractableFalse()
    {
        foreach (Button item in GQ_PHX_Btns)
        {
            item.interactable = false;
        }
    }
}
