/*
 * Runs a switch demo with three states in stateID: 0 at rest, 1 after AnimationPlay and 2 after
 * Show. While isShow is set, Update polls BoxBtnHelper every frame, and a hit on an object named
 * kaiguan plays the animation at most once per second. The back button always ends in AniBack,
 * which resets the Animator, hides MainCam, re-enables objs and resets the view. Every view reset
 * goes through the static LookObjHelper_MoDian methods, so it acts on that class's shared state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssMoDian_AniCtr : MonoBehaviour
{
    public Animator myAni;

    public string AniName;
    public GameObject CamCtr;
    public GameObject[] objs;
    public float width = 1.3f;
    public float height = 1.3f;
    public float xx = 20;
    public float yy = 180;
    public Camera MainCam;
    public bool AniBool = true;
    public Button m_Back;
    /// <summary>
    /// Set to 1 by AnimationPlay, 2 by Show and 0 by AniBack; backEvent branches on it.
    /// </summary>
    int stateID;
    int indexScale;
    public float zz;
    public GameObject kaiguan;
    public GameObject kaiguan2;
    public AudioSource bgSounds;
    public bool isShow = false;
    /// <summary>
    /// True while the lock started by FangBao runs; FanBaoDianJi clears it.
    /// </summary>
    private bool m_FangBao;
    public GameObject[] objso;
    // Use this for initialization
    void Start()
    {
        isShow = false;
        stateID = 0;

        m_Back.onClick.AddListener(() => 
        {
            backEvent();
        });
    }
     void OnEnable()
    {
        {
            if(bgSounds&&bgSounds.clip!=null)
            bgSounds.Play();
        }
    }
    private void backEvent()
    {
        // Each state hides kaiguan and calls AniBack; only state 0 also calls
        // ResetSceneButton.Close first.
        if (stateID == 0)
        {
            ResetSceneButton.Close();
            if(kaiguan)
            kaiguan.SetActive(false);
            AniBack();
        }
        else if (stateID == 1)
        {
            if(kaiguan)
            kaiguan.SetActive(false);
            AniBack();
        }
        else if (stateID == 2)
        {
            if(kaiguan)
            kaiguan.SetActive(false);
            AniBack();
          
        }
        indexScale = 0;
    }

	public void Show()
	{
     
        kaiguan2.gameObject.SetActive(false);
        isShow=true;
        if(kaiguan)
        kaiguan.SetActive(true);
        stateID = 2;      
        CamResetWithOutDes();
	}

	public void AnimationPlay()
	{
        isShow = false;
        CamResetWithOutDes();
        stateID = 1;
        for (int i = 0; i < objs.Length; i++) {
            // objs is only toggled when it holds more than one object; a single entry is left as
            // it is, here and in AnimtionClose and AniBack.
            if(objs.Length>1)
            objs[i].SetActive(false);
        }
        AniBool= true;        
        MainCam.gameObject.SetActive(true);
		StartCoroutine(Aniplay());
	}
	public void CloseKaiGuan2()
	{
		kaiguan2.gameObject.SetActive(false);
	}
    public void OpenKaiGuan2()
    {
        kaiguan2.gameObject.SetActive(true);
    }
    public void openKaiGuan()
    {
        kaiguan.SetActive(true);
    }
    public void closeKaiGuan()
    {
        kaiguan.SetActive(false);
    }
    IEnumerator Aniplay()
	{
		// Playback starts one frame after AnimationPlay is called.
		yield return null;
		if (AniName != "")
		{
			myAni.Play(AniName);
		}
	}
	public void CamResetWithOutDes()
	{
		// Arguments map to yaw, pitch and field of view, so with the defaults the view returns to
		// yaw 180, pitch 20, FOV 50 on the next LookObjHelper_MoDian update.
		LookObjHelper_MoDian.SetGuiWei(yy, xx, 50);
		LookObjHelper_MoDian.SetCanDo(true);
	}
	
	public void AnimtionClose()
	{
		AniBool=false;        
		LookObjHelper_MoDian.SetCanDo(true);
        MainCam.gameObject.SetActive(false);
        for (int i=0;i< objs.Length; i++) {
            if(objs.Length>1)
            objs[i].SetActive(true);
        }
        CamCtr.gameObject.SetActive(true);		
	}
	
	public void AniBack()
	{
        isShow = false;
        stateID = 0;
        // An empty AniName means no Animator is driven, so the reset to New State is skipped too.
        if (AniName != "")
		{
			myAni.Play("New State");
		}
        MainCam.gameObject.SetActive(false);
        for (int i = 0; i < objs.Length; i++)  {
            if(objs.Length>1)
            objs[i].SetActive(true);
        }
        CamResetWithOutDes();
        CloseKaiGuan2();
        closeKaiGuan();
	}
	

    public void Btn()
    {
        BoxBtnHelper.BoxBtnDo((m) =>
        {
            if (m.name == "kaiguan")
            {
                FangBao(() =>
                {
                    Debug.Log("点击开关成功");
                    AnimationPlay();
                }, 1);

            }
        });
    }
    private IEnumerator FanBaoDianJi(float n_WaiteTime)
    {
        yield return new WaitForSeconds(n_WaiteTime);
        m_FangBao = false;
    }
    /// <summary>
    /// Runs m_Do at once unless locked, then locks for n_PassTime seconds; calls during the lock
    /// are dropped, so with Btn's value of 1 a second hit 0.5 s later does nothing.
    /// </summary>
    private void FangBao(System.Action m_Do,float n_PassTime)
    {
        if (!m_FangBao)
        {
            m_FangBao = true;
            StartCoroutine(FanBaoDianJi(n_PassTime));
            m_Do.Invoke();
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isShow)
        {
            Btn();
        }
        // These keys stop the background sound; OnEnable starts it again.
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (bgSounds && bgSounds.clip != null)
                bgSounds.Stop();
        }
    }
    public void OpenYuliu()
    {
        if (objso.Length>0)
        {
            for (int i = 0; i < objso.Length; i++)
            {
                objso[i].SetActive(true);
            }
        }
    }
    public void CloseYuLiu()
    {
        if (objso.Length > 0)
        {
            for (int i = 0; i < objso.Length; i++)
            {
                objso[i].SetActive(false);
            }
        }
    }
}
