/*
 * Makes this object's Button load the scene whose name exactly matches the button object's name.
 * Start registers the click listener, so the button's name must match a scene in the build.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeSceneAndSetTexturButtonController : MonoBehaviour
{
    private Button GQ_PHX_Btn;

    void Start()
    {
        Init();
    }

    private void Init()
    {
        GQ_PHX_Btn = GetComponent<Button>();
        GQ_PHX_Btn.onClick.AddListener(ChangeScene);
    }

    private void ChangeScene()
    {
        SceneManager.LoadScene(GQ_PHX_Btn.name);
    }

    private void SetGlobelContents()
    {
        Globel.GQ_PHX_Contents = GQ_PHX_Btn.name.Trim();
    }
}
