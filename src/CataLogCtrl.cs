/*
 * Wires an open button and a close button to show and hide a single catalog window. The listeners
 * are added once in Start and never check the window's current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CataLogCtrl : MonoBehaviour {

    public Button m_Open;
    public Button m_Close;
    public GameObject CataLogWindow;
	// Use this for initialization
	void Start () {
        InitButton();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void InitButton()
    {
        m_Open.onClick.AddListener(() => {
            CataLogWindow.gameObject.SetActive(true);
        });

        m_Close.onClick.AddListener(() =>
        {
            CataLogWindow.gameObject.SetActive(false);
        });
    }
}
