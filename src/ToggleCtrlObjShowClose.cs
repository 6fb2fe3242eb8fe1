/*
 * Links a Toggle to two sets of objects. Turning it on activates showObjs and deactivates
 * CloseObjs, and turning it off does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleCtrlObjShowClose : MonoBehaviour {

    public bool m_InitLoad;
    public GameObject[] showObjs;
    public GameObject[] CloseObjs;
    private Toggle toggle;
    // Use this for initialization
    void Start ()
    {
        Init();
    }

    private void Init()
    {
        toggle = GetComponent<Toggle>();
        // The listener is added before InitLoad, so forcing isOn to true triggers it when the
        // toggle was off. Toggle only raises onValueChanged when the value actually changes.
        toggle.onValueChanged.AddListener(ShowMoldule);
        if (m_InitLoad)
        {
            InitLoad();
        }
    }

    private void ShowMoldule(bool isShow)
    {
        Debug.Log(isShow);
        // Every entry in both arrays must be non-null. An empty array is simply skipped.
        foreach (var item in showObjs)
        {
            item.SetActive(isShow);
        }
        foreach (var item in CloseObjs)
        {
            item.SetActive(!isShow);
        }
    }

    private void InitLoad()
    {
        toggle.isOn = true;
    }
}
