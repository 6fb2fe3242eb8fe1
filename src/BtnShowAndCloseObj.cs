/*
 * On a click of the Button found in children, activates every object in open and then deactivates
 * every object in close. An object listed in both ends up inactive because closing runs second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnShowAndCloseObj : MonoBehaviour
{
    private Button btn;
    public GameObject[] open;
    public GameObject[] close;

    void Start()
    {
        btn = GetComponentInChildren<Button>();
        btn.onClick.AddListener(Play);
    }
    public void Play()
    {
        ShowObj();
        CloseObj();
    }
    void ShowObj()
    {
        for (int i = 0; i < open.Length; i++)
        {
            open[i].SetActive(true);
        }
    }
    void CloseObj()
    {
        for (int i = 0; i < close.Length; i++)
        {
            close[i].SetActive(false);
        }
    }
}
