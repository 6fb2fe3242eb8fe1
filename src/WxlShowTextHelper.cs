/*
 * Shows the result of WxlHelper.PaiBanText on the inspector data and hang in the first child Text
 * at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class WxlShowTextHelper : MonoBehaviour {

    public string data;
    public int hang;
    private Text text;

    void Start()
    {
        text = GetComponentInChildren<Text>();
        if (text != null)
        {
            text.text = WxlHelper.PaiBanText(data, hang);
        }
    }
}
