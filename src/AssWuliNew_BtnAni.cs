/*
 * On Start, hooks myBtn so each click plays the Animator state named AniName; with no button
 * nothing is hooked, and with no Animator or a null name a click only logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuliNew_BtnAni : MonoBehaviour
{
    private Animator myAni;
    public string AniName;
    public Button myBtn;
    // Use this for initialization
    void Start()
    {
        myAni = GetComponent<Animator>();
        playBtn();
    }
    void playBtn()
    {
        if (myBtn)
        {
            myBtn.onClick.AddListener(() =>
            {
                print("点击了按钮");
                if (myAni && AniName != null)
                {
                    myAni.Play(AniName);
                }
            });
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
