/*
 * Caches this object's Animator and sets it to unscaled time, so it runs while Time.timeScale is
 * 0. Each click of myBtn then plays the state AniName, provided both the Animator and the name are
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuliNew_BtnAniTwo : MonoBehaviour
{
    Animator myAni;
    public string AniName;

    public Button myBtn;
    void Start()
    {
        myAni = GetComponent<Animator>();
        playBtn();
    }


    void playBtn()
    {
        if(myAni)
        myAni.updateMode = AnimatorUpdateMode.UnscaledTime;

        myBtn.onClick.AddListener(()=>
        {
                print("点击了按钮");
                if (myAni && AniName!=string.Empty)
                {
                    myAni.Play(AniName);
                }
            
            
            
        });
        
    }

    void Update()
    {
        
    }
}
