/*
 * Starts loading the scene named in Globel.GQ_PHX_ForwardScene as soon as Start runs, but holds
 * its activation until the Button on this object is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ContentsReturnButtonController : MonoBehaviour
{
    private Button GQ_PHX_Btn;

	void Start () {
        AsyncOperation oper = SceneManager.LoadSceneAsync(Globel.GQ_PHX_ForwardScene);
        oper.allowSceneActivation = false;
        GQ_PHX_Btn = GetComponent<Button>();
        GQ_PHX_Btn.onClick.AddListener(() =>
        {
            oper.allowSceneActivation = true;
        });
	}
}
