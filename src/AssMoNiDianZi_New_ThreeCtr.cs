/*
 * Runs a demonstration panel whose StateID is 0 for the start menu, 1 after PlayAni, 2 for the
 * slider panel and 3 for the play panel. Listeners added in Awake send button presses to
 * ActiveEvent, PlayAniEvent, PlayAni, ScaleEvents and BackEvent, which switch the visible UI
 * groups. PlayAni runs or pauses ManiCtr and RenSource, and CtrSlider rotates the rotate image and
 * stretches lineRight. A shared index decides whether the scale button zooms PanelMianBan in or
 * out, and BackEvent returns everything to the start menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssMoNiDianZi_New_ThreeCtr : MonoBehaviour {

    public Button ScaleBtn;
    public Slider CtrSlider;
    private AudioSource myAudio;
    public Image rotate;
    public Image lineRight;
    public Animator ManiCtr;
    public Button mbt_Play;
    public Button mbt_Close;
    public int StateID;
    public Image PlayBtn;
    public Sprite Play_ima;
    public Sprite Stop_ima;
    public Slider SliderAni;
    public Transform PanelMianBanAni;
    public GameObject[] objShow;
    public GameObject title;
    public Button mBtn_Show;
    public Button mBtn_Active;
    public GameObject SliderCtrAni;
    public Transform PanelMianBan;
    int index = 0;
    public GameObject UDS;
    public GameObject UGS;
    public GameObject S;
    public GameObject G;
    public GameObject D;

    public GameObject rotateCtr;
    public GameObject daoDianGouDao;
    public GameObject JiaDuanDian;

    public GameObject chengDi;

    public AudioSource RenSource;


   

    


    /// <summary>
    /// longd scales the tangent term in lineRight's height; qianxiejiaodu is the tilt in degrees
    /// added per unit of CtrSlider value (see mainCtr).
    /// </summary>
    public float longd = 386.12f;
    public float qianxiejiaodu = 4f;
    

    /// <summary>
    /// Each Open method only activates one assigned object; nothing in this class deactivates any
    /// of them again.
    /// </summary>
    public void OpendaochengDi()
    {
        chengDi.SetActive(true);
    }

    public void OpendaoDianGouDao()
    {
        daoDianGouDao.SetActive(true);
    }

    public void OpenJiaDuanDian()
    {
        JiaDuanDian.SetActive(true);
    }

    public void OpenrotateCtr()
    {
        rotateCtr.SetActive(true);
    }

    public void OpenUDS()
    {
        UDS.SetActive(true);
       
    }

    public void OpenUGS()
    {
        UGS.SetActive(true);
        
    }

    public void OpenS()
    {
        S.SetActive(true);
       
    }

    
    public void OpenG()
    {
        G.SetActive(true);
        
    }

    public void OpenD()
    {
        D.SetActive(true);
       
    }
    //隐藏原模型
    void ObjShow(bool isShow)
    {
        for (int a = 0; a < objShow.Length; a++)
        {
            objShow[a].SetActive(isShow);
        }
    }
    
    void Awake()
    {
        ini();
    }
    void Start()
    {
        ManiIni();
    }

    /// <summary>
    /// Start-menu layout with only mBtn_Show and mBtn_Active showing; BackEvent calls it again to
    /// return here.
    /// </summary>
    void ManiIni()
    {
        ScaleBtn.transform.parent.gameObject.SetActive(false);
        CtrSlider.gameObject.SetActive(false);
        mbt_Play.transform.parent.gameObject.SetActive(false);
        mBtn_Show.gameObject.SetActive(true);
        mBtn_Active.gameObject.SetActive(true);
        SliderCtrAni.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Setting PlayBtn to Play_ima here is what makes the first PlayAni press start the animation
    /// rather than pause it.
    /// </summary>
    void ini()
    {
        StateID = 0;
        ObjShow(true);
        PlayBtn.sprite = Play_ima;
        myAudio = GetComponent<AudioSource>();
        ScaleBtn.onClick.AddListener(delegate
        {
            ScaleEvents();
            
        });
        CtrSlider.onValueChanged.AddListener(delegate(float p)
        {
            mainCtr(p);
           
        });
        mbt_Play.onClick.AddListener(delegate 
        { 
            PlayAni();
           
        });
        mbt_Close.onClick.AddListener(delegate 
        { 
            BackEvent();
            
        });

        mBtn_Show.onClick.AddListener(delegate 
        { 
            ActiveEvent();
            
        });
        mBtn_Active.onClick.AddListener(delegate 
        { 
            PlayAniEvent();
           
        });
    }

    void ActiveEvent()
    {
        mBtn_Show.gameObject.SetActive(false);
        mBtn_Active.gameObject.SetActive(false);
        ScaleBtn.transform.parent.gameObject.SetActive(true);
        CtrSlider.gameObject.SetActive(false);
        SliderCtrAni.gameObject.SetActive(true);
        EnterActivePanel();
       
    }

    void PlayAniEvent()
    {
        mBtn_Show.gameObject.SetActive(false);
        mBtn_Active.gameObject.SetActive(false);
        ScaleBtn.transform.parent.gameObject.SetActive(true);
        mbt_Play.transform.parent.gameObject.SetActive(true);
        EnterPlayPanel();
        
    }

    /// <summary>
    /// In state 0 the close button leaves through ResetSceneButton.Close. In states 1 to 3 it
    /// pauses, rewinds ManiCtr to "none", resets rotate and lineRight, re-enables the slider that
    /// playAniStop just disabled, and shrinks back to the start menu.
    /// </summary>
    void BackEvent()
    {
        if (StateID == 0)
        {
            //退出场景
            ResetSceneButton.Close();
        }
        else if (StateID == 1 || StateID == 2||StateID==3)
        {
            //回到体验
            playAniStop();
            PlayBtn.sprite = Play_ima;
            PlayBack();
            StateID = 0;
            AniReSet();
            SliderStart();
            PanelMianBanAni.gameObject.SetActive(false);
            ObjShow(true);
            ManiIni();
            SuoXiao();
            // SuoXiao has only just started its two-second tween, so a zoomed panel still reads
            // above 1.1. Bumping index then makes it even, so the next ScaleEvents press zooms in
            // instead of shrinking again.
            if (PanelMianBan.localScale.x > 1.1f)
            {
                index++;
            }
        }
    }

    void Play()
    {
        ManiCtr.speed = 1f;
        ManiCtr.Play("start");
        RenSource.Play();
    }

    void PlayStop()
    {
        // Pausing freezes the Animator at speed 0 instead of leaving its state; Play sets the
        // speed back to 1.
        ManiCtr.speed = 0f;
        RenSource.Pause();
    }

    void PlayBack()
    {
        ManiCtr.Play("none");
    }

    void SliderStop()
    {
        CtrSlider.enabled = false;
    }

    void SliderStart()
    {
        CtrSlider.enabled = true;
    }

    void mainCtr(float p)
    {
        
        // With qianxiejiaodu 4 and p 0.5, rotate turns to 7° and the height is 62 + 386.12·tan 2°
        // ≈ 75.5. At p 0 this gives 5° and 62, the same values AniReSet restores.
        rotate.transform.localEulerAngles = new Vector3(0, 0, 5 + qianxiejiaodu * p);
        float a = 62 + longd * Mathf.Tan(qianxiejiaodu * p * Mathf.PI / 180);
        // The height is capped at 140, which with the default longd is reached once
        // qianxiejiaodu·p passes about 11.4°.
        a = a > 140 ? 140 : a;
        lineRight.rectTransform.sizeDelta = new Vector2(4, a);
        
        
    }

    public void AniReSet()
    {
        PanelMianBanAni.gameObject.SetActive(false);
        ObjShow(true);
        rotate.transform.localEulerAngles = new Vector3(0, 0, 5);
        lineRight.rectTransform.sizeDelta = new Vector2(4, 62);
    }

    void OneToOneEvents(float p)
    {
        float a = Mathf.Sqrt(Mathf.Abs(p - 0.12f)) * 600;
    }

    void ScaleEvents()
    {
        // Odd counts zoom in and even counts zoom out, so the parity of index stands for the
        // requested zoom.
        index++;
        if (index % 2 == 1)
        {
            fangda();
        }
        else
        {
            SuoXiao();
            print("缩小");
        }
        myAudio.Play();
    }

    //放大
    void fangda()
    {
        // The title stays hidden while zoomed and only returns through Fun1 when SuoXiao's tween
        // ends.
        title.SetActive(false);
        iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 2));
        if (PanelMianBanAni.gameObject.activeInHierarchy)
        {
            iTween.ScaleTo(PanelMianBanAni.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 2));
        }
        else
        {
            // An inactive animation panel is scaled at once, so it already matches PanelMianBan
            // when PlayAni shows it.
            PanelMianBanAni.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        print("放大");
    }


    //缩小
    void SuoXiao()
    {
        // iTween calls Fun1 by name on this GameObject when the tween completes, so renaming Fun1
        // stops the title from coming back.
        iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 2,"oncomplete","Fun1","oncompletetarget",this.gameObject));
        if (PanelMianBanAni.gameObject.activeInHierarchy)
        {
            iTween.ScaleTo(PanelMianBanAni.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 2));
        }
        else
        {
            PanelMianBanAni.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    void Fun1()
    {
        title.SetActive(true);
    }

    public void PlaySound()
    {
        myAudio.Play();
    }

    public void PlayAni()
    {
        ObjShow(false);
        PanelMianBanAni.gameObject.SetActive(true);
        // The run state is read from the sprite reference: Play_ima means stopped, so a press
        // starts; Stop_ima means running, so a press pauses.
        if (PlayBtn.sprite == Play_ima)
        {
            playAniStart();
            
            PlayBtn.sprite = Stop_ima;
        }
        else if (PlayBtn.sprite == Stop_ima)
        {
            playAniStop();
            
            PlayBtn.sprite = Play_ima;
        }
    }

    void playAniStop()
    {
        
        StateID = 1;
        myAudio.Play();
        SliderStop();
        PlayStop();
        
    }

    void playAniStart()
    {
        SliderStop();
        Play();
        StateID = 1;
        myAudio.Play();
    }

    void EnterActivePanel()
    {
        // These two methods only record states 2 and 3, which BackEvent handles the same way as
        // state 1.
        StateID = 2;
        SliderCtrAni.SetActive(true);
        
    }

    void EnterPlayPanel()
    {
        StateID = 3;
    }

    /// <summary>
    /// Called by AssMoNiDianZi_ClickPointHandle after its click target hides itself.
    /// </summary>
    public void openSldier()
    {       
        SliderAni.gameObject.SetActive(true);
    }

}
