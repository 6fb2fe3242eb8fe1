/*
 * Enables or disables every Animator in showObjs to match the Toggle on the same GameObject, so
 * ticking the toggle lets those animations run and unticking pauses them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Animator_Ctrl : MonoBehaviour
{
    public Animator[] showObjs;

    Toggle toggle;

    void Start()
    {
        Init();
    }

    void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    void ShowMoldule(bool isShow)
    {
        Debug.Log(isShow);
        foreach (var item in showObjs)
        {
            item.enabled = isShow;
        }
    }



}
