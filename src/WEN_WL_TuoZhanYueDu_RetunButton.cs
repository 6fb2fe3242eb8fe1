/*
 * Loads the scene named FurtherReading when the Button on this object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class WEN_WL_TuoZhanYueDu_RetunButton : MonoBehaviour {

    Button WEN_ReturnButton;

    // Use this for initialization
    void Start () {

        WEN_ReturnButton = GetComponent<Button>();
        WEN_ReturnButton.onClick.AddListener(ChangeScene);

    }

    void ChangeScene()
    {
        // LoadLevel loads by scene name, so the scene must be in the build's scene list.
        Application.LoadLevel("FurtherReading");
       
    }
}
