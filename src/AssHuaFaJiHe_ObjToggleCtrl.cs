/*
 * Drives one Toggle in a group of menu toggles that expand and collapse sets of objects. Each
 * change event flips this instance's isshow and shows or hides showObjs to match. It also forces
 * showMustObj on, forces showNotObjs off and swaps the toggle sprite. Opening one toggle collapses
 * every sibling listed in otherToggle through CloseTable. Collapsing can return to the menu via
 * the AssHuaFaJiHe_GameObjContainers found on the object named Dl. isshow is flipped instead of
 * copied from the Toggle's value, so the two agree only while every change passes through this
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_ObjToggleCtrl : MonoBehaviour 
{
    public string aniName = "New State";
    public Sprite expanOne;
    public Sprite backOne;
    public GameObject[] showObjs;   //组别
    public GameObject[] showMustObj;//每组必须要显示的物体（该模式下用来关掉物体）
    public GameObject[] showNotObjs;//每组不要显示的物体（该模式下用来开启物体）
    public string Dl = "Directional Light";
    private Toggle toggle;
    public Animator OtherAni;
    public bool CanReset = false;
    public bool isshow = false;
    AssHuaFaJiHe_GameObjContainers mycon;
    public bool CanBackToMenu = false;

    public GameObject[] ObjManager;

    public AssHuaFaJiHe_ObjToggleCtrl[] otherToggle;
    public AudioSource myAudio;
    void Awake()
    {
        Init();
    }

    void Init()
    {
        // Runs in Awake, so an active object named by Dl with that component must exist by then,
        // or GetComponent on a null result throws.
        mycon = GameObject.Find(Dl).GetComponent<AssHuaFaJiHe_GameObjContainers>();
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }
    /// <summary>
    /// Acts on the argument rather than on this. It does not change that sibling's Toggle value, so
    /// the sibling's next change event flips its isshow from false to true.
    /// </summary>
    public void CloseTable(AssHuaFaJiHe_ObjToggleCtrl my)
    {
        for (int i = 0; i < my.showObjs.Length; i++)
        {
            my.showObjs[i].SetActive(false);
        }
        if (my.ObjManager != null)
        {
            foreach (var v in my.ObjManager)
            {
                if (v != null)
                {
                    v.SetActive(false);
                }
            }
        }

        // Requires an Image on the sibling and assigns backOne even when it is unset, unlike
        // ShowMoldule, which checks first.
        my.GetComponent<Image>().sprite = my.backOne;
        my.isshow = false;

    }
    //显示模型
    void ShowMoldule(bool isShow)
    {
        // Example: isshow is false and the event fires, so isshow becomes true, showObjs appear,
        // expanOne is applied and the siblings close.
        isshow = !isshow;
        for (int i = 0; i < showObjs.Length; i++)
        {
            showObjs[i].SetActive(isshow);
        }
        for (int i = 0; i < showMustObj.Length; i++)
        {
            showMustObj[i].SetActive(true);
        }
        if (showNotObjs.Length > 0)
        {
            for (int i = 0; i < showNotObjs.Length; i++)
            {
                showNotObjs[i].SetActive(false);
            }
        }
        if (isshow == false)
        {
            if (backOne)
            {
                toggle.GetComponent<Image>().sprite = backOne; 
            }
            backToMenu();
        }
        else
        {
            if (expanOne)
            {
                toggle.GetComponent<Image>().sprite = expanOne;
            }

            CloseOtherToggle(); 
        }

        // Audio and ObjManager follow the Toggle's reported value isShow, not isshow, so they can
        // disagree with the shown objects.
        if (isShow == false)
        {
            if (myAudio)
            {
                myAudio.enabled = false;
            }
            if (ObjManager != null)
            {
                foreach (var v in ObjManager)
                {
                    if (v != null)
                    {
                        v.SetActive(false);
                    }
                }
            } 
            
        }
        else
        {

            if (myAudio)
            {
                myAudio.enabled = true;
            }
        }
        // Runs after every change; when backToMenu acted with CanBackToMenu, the animation is
        // played twice.
        playNone();


    }


    /// <summary>
    /// Re-syncs the sprite and isshow when the group is re-enabled with its first object hidden.
    /// Awake has run by then, so toggle is set on the first enable.
    /// </summary>
    void OnEnable ()
    {
        if (showObjs != null && showObjs.Length > 0)
        {
            if (showObjs[0] && toggle)
            {

                if (backOne && showObjs[0].activeInHierarchy == false)
                {
                    toggle.GetComponent<Image>().sprite = backOne;
                    isshow = false;
                }
                
            }
        }
        
    }


    void CloseOtherToggle()
    {
        for (int i = 0; i < otherToggle.Length; i++)
        {
            if (otherToggle[i])
            {
                otherToggle[i].CloseTable(otherToggle[i]);
            }

        }
    }

    void backToMenu()
    {
        if (CanBackToMenu)
        {
            mycon.SetTheFirstObjInVisible();
            playNone();
            print("YesBackToMenu");
        }
    }
    //播放none动画
    void playNone()
    {
        if (OtherAni)
        {
            OtherAni.Play(aniName);
        }
        print("YesPlay(aniName)");
    }
}
