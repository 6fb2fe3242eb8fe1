/*
 * Switches between background objects kept as children of this GameObject and shows one at a time.
 * Awake gathers the children in hierarchy order and hooks a scene-change button found by path.
 * bgState holds the active index, and each press advances it with wrap-around.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using WxlDebug;

public class WxlBGManager : MonoBehaviour
{
    private int bgState = 0;
    private Button changeSceneBtn;
    private GameObject[] allBgChild;

    public WxlBGManager()
    {

    }

    public void Awake()
    {
        Debu.Log("背景管理器初始化");
        changeSceneBtn = GameObject.Find("GameLoop/UIManager/UI/CanvasMenuCtr/Buttonbg/ChangeScene/Button (1)").GetComponent<Button>();


        // The array is sized from childCount, and allBgChild[0] is read below, so at least one
        // child is needed.
        allBgChild = new GameObject[gameObject.transform.childCount];
        int index = 0;
        foreach (Transform child in gameObject.transform)
        {
            allBgChild[index] = child.gameObject;
            ++ index;
        }

        if (!allBgChild[0].name.Equals("AR"))
        {
            WxlHelper.AddCameraBg2(allBgChild[0]);
        }

        if (changeSceneBtn != null)
        {
            changeSceneBtn.onClick.AddListener(ChangeTheScene);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (ArPcApkCtrl.State.Equals(3))
        {
            ChangeTheScene(); 
        }
    }

    public void ChangeSceneNoCmaera() 
    {
        // This only moves from state 0 to state 1. In any other state the call does nothing.
        if (bgState == 0)
        {
            bgState = 1;
            ChangeTheScene(bgState);
        }
    }

    public void ChangeTheScene()
    {
        // When ArPcApkCtrl.State is 3, the index cycles 1, 2, 1, … and skips child 0. Otherwise it
        // wraps over all children: with 3 children, 2 becomes 3 and then 0.
        ++bgState;
        if (ArPcApkCtrl.State.Equals(3))
        {
            if (bgState >= 3)
            {
                bgState = 1;
            }
        }
        else
        {
            if (bgState >= allBgChild.Length)
            {
                bgState = 0;
            }
        }
        ChangeTheScene(bgState);
    }

    public int GetStateNumber() 
    {
        return bgState;
    }

    public void ChangeTheScene(int _Index)
    {
        StartCoroutine(ChangeScene(_Index));
    }

    IEnumerator ChangeScene(int sceneState)
    {
        // Every background is deactivated before the chosen one is activated, so exactly one stays
        // visible.
        for (int i = 0; i < allBgChild.Length; i++)
        {
            allBgChild[i].SetActive(false);
        }

        allBgChild[sceneState].SetActive(true);
        yield return null;
    }
}
