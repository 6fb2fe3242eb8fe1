/*
 * Drives a scene with an opening animation and three selectable clips. Start plays "startAni" on
 * mainCtr, and after time seconds a coroutine switches from MoveCam to MainCam and passes guiweiY,
 * guiweiX and guiweiF to LookObjHelper_DianGong.SetGuiWei. One, Two and Three each play a state on
 * Main with its matching clip, swap startObj for CloseObj and stop that pending coroutine, so a
 * choice made early skips the delayed switch. Close undoes the swap. The UI methods toggle the
 * threeGS panels separately, and bgSounds restarts on enable and on Enter, keypad Enter or Escape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class AssDianDongDianZi_New_FiveCtr : MonoBehaviour
{
    public Animator Main;
    public GameObject[] threeGS;

    public AudioClip[] clips;
    public AudioSource mySouce;

    /// <summary>
    /// 相机部分
    /// </summary>
    public GameObject startObj;
    public GameObject CloseObj;

    public GameObject MainCam;
    public GameObject MoveCam;
    public Animator mainCtr;
    public float time;

    public int guiweiY;
    public int guiweiX;
    public int guiweiF;


    public AudioSource bgSounds;

    void Start()
    {
        AniStart();
    }

    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }


    //播放声音
    void PlayClip(int index)
    {
        if (mySouce)
        {
            // index must be valid for clips; One, Two and Three pass 0, 1 and 2, so clips needs at
            // least three entries.
            mySouce.clip = clips[index];
            mySouce.Play();
        }
    }



    //开场动画
    void AniStart()
    {
        if (mainCtr)
        {
            mainCtr.Play("startAni");
        }

        StartCoroutine(waitForTime());
    }

    IEnumerator waitForTime()
    {
        yield return new WaitForSeconds(time);
        change();
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
    }

    //切换相机
    private void change()
    {
        MainCam.SetActive(true);
        MoveCam.SetActive(false);
    }

    public void One()
    {
        Main.Play("myone");
        CamerGUiWei();
        PlayClip(0);
        startObj.gameObject.SetActive(false);
        CloseObj.gameObject.SetActive(true);
        change();
        // Stops waitForTime if it is still waiting, so it can't later replace the 10 set by
        // CamerGUiWei with guiweiF while a clip plays.
        StopAllCoroutines();
    }


    public void Two()
    {
        Main.Play("mytwo");
        CamerGUiWei();
        PlayClip(1);
        startObj.gameObject.SetActive(false);
        CloseObj.gameObject.SetActive(true);
        change();
        StopAllCoroutines();
    }


    public void Three()
    {
        Main.Play("mythree");
        CamerGUiWei();
        PlayClip(2);
        startObj.gameObject.SetActive(false);
        CloseObj.gameObject.SetActive(true);
        change();
        StopAllCoroutines();
    }

    private void CamerGUiWei()
    {
        // Uses 10 as the third value in place of guiweiF while a clip plays; Close passes guiweiF
        // again.
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, 10);
    }



    void SetActive(int index)
    {
        // Element 0 is skipped by the loop and forced on afterwards, so it works as the shared
        // container: SetActive(2) turns on threeGS[0] and threeGS[2] and turns off every other
        // element from index 1 up.
        for (int i = 1; i < threeGS.Length; i++)
        {
            if (index == i)
            {
                threeGS[i].SetActive(true);
            }
            else
            {
                threeGS[i].SetActive(false);
            }
        }
        threeGS[0].SetActive(true);
    }

    //1v1使用
    public void UIone()
    {
        SetActive(1);
    }

    public void UItwo()
    {
        SetActive(2);
    }

    public void UIthree()
    {
        SetActive(3);
    }




    public void Close()
    {
        // Only the shared element 0 is hidden; the other panels keep the state SetActive left them
        // in.
        threeGS[0].SetActive(false);
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
        Main.Play("none");

        startObj.gameObject.SetActive(true);
        CloseObj.gameObject.SetActive(false);
    }




    public void BackMenu()
    {
        ResetSceneButton.Close();
    }
}
