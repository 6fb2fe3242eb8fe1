/*
 * Couples one control slider to two display sliders and three curve transforms. A touch or click
 * while StartAni is showing hides it and reveals CtrSlider. Each CtrSlider change goes through
 * mainCtr, which maps the value onto QzoneLeft and QzoneRight. zuoYouCtr, YouXiaCtr and YouYouCtr
 * then move their curves linearly and scale the end pieces in or out near the ends of the range.
 * The scale button toggles PanelMianBan between normal and 1.15 size.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssMoNiDianZi_New_TwoCtr : MonoBehaviour {
    public Slider sl;
    public Button ScaleBtn;
    public Slider CtrSlider;
    public Slider QzoneLeft;
    public Slider QzoneRight;

    public Transform ZuoXiaQuXian;
    public Transform ZuoYouQuXian;
    public Transform YuoXiaQuXian;
    public Transform YuoYuoQuXian;

    private float QzoneLeftValue;
    private float QzoneRightValue;
    private AudioSource myAudio;
    public GameObject StartAni;
    public Transform youyou3_1;
    public Transform youyou3_2;
    public Transform youyou3_3;
    public Transform youyou3_4;


    public Transform youxia2_1;
    public Transform youxia2_2;
    public Transform youxia2_3;
    public Transform youxia2_4;


    public Transform zuoshang1_1;
    public Transform zuoshang1_2;
    public Transform zuoshang1_3;
    public Transform zuoshang1_4;

    public Transform PanelMianBan;
   
    int index = 0;

	// Use this for initialization
	void Start () {
        // Set before ini adds the listener, so this does not call mainCtr; the curves keep their
        // scene positions until the slider first moves.
        CtrSlider.value = 0.5f;
        ini();
        iniAddLine();
	}
	
	// Update is called once per frame
	void Update () {
        if (StartAni.gameObject.activeInHierarchy)
        {
            // Any touch or left click while the intro is active dismisses it and shows CtrSlider
            // for the first time.
            if (Input.touchCount != 0 ||Input.GetMouseButtonDown(0))
            {
                StartAni.SetActive(false);
                CtrSlider.gameObject.SetActive(true);
            }
        }
	}


    void OnEnable()
    {
       
        
        // OnEnable runs before Start, so on the first enable myAudio is still unassigned and no
        // sound plays; later re-enables replay the clip.
        if (myAudio && myAudio.clip != null)
        {
            myAudio.Play();
        }
     
    }

    void ini()
    {
         myAudio = GetComponent<AudioSource>();
        ScaleBtn.onClick.AddListener(delegate 
        { 
            ScaleEvents();
        });
        CtrSlider.onValueChanged.AddListener(delegate(float p) 
        { 
            mainCtr(p);
        });
        CtrSlider.gameObject.SetActive(false);
    }

    /// <summary>
    /// All twelve end pieces start hidden; mainCtr shows only those whose threshold the current
    /// value crosses.
    /// </summary>
    void iniAddLine()
    {
        youyou3_1.gameObject.SetActive(false);
        youyou3_2.gameObject.SetActive(false);
        youyou3_3.gameObject.SetActive(false);
        youyou3_4.gameObject.SetActive(false);

        youxia2_1.gameObject.SetActive(false);
        youxia2_2.gameObject.SetActive(false);
        youxia2_3.gameObject.SetActive(false);
        youxia2_4.gameObject.SetActive(false);

        zuoshang1_1.gameObject.SetActive(false);
        zuoshang1_2.gameObject.SetActive(false);
        zuoshang1_3.gameObject.SetActive(false);
        zuoshang1_4.gameObject.SetActive(false);
    }

    void mainCtr(float p)
    {
        // Left mapping: p 0.5 stays 0.5, p 0.4 gives 0.35 and p 0.6 gives 0.75. From p 0.8 on,
        // 1.25·p reaches 1 or more, and QzoneLeft clamps that to its maximum.
        if (p == 0.5f)
        {
            QzoneLeftValue = p;
        }
        else
        {
            if (p < 0.5f)
            {
                QzoneLeftValue = p * 0.875f;
            }
            else
            {
                QzoneLeftValue = p * (1 / 0.8f);
            }
        }
        QzoneRightValue = p;
        QzoneLeft.value = QzoneLeftValue;
        QzoneRight.value = QzoneRightValue;
        // The controllers read the sliders' values rather than the fields, so any clamping by
        // QzoneLeft or QzoneRight carries through to the curves.
        zuoYouCtr(-46.5f, 48f, QzoneLeft.value);
        YouXiaCtr(-64.2f, 60.4f, QzoneRight.value);
        YouYouCtr(-47f, 64f, QzoneRight.value);
        OneToOneEvents(p);
    }

    void zuoXiaCtr(float min,float max, float Value)
    {
        ZuoXiaQuXian.localPosition = new Vector3(min + (max - min) * Value, -190.6f, 0);
    }

    void zuoYouCtr(float min, float max, float Value)
    {
        // Example: Value 0.5 gives y = -46.5 + 94.5·0.5 = 0.75.
        ZuoYouQuXian.localPosition = new Vector3(0, min + (max - min) * Value, 0);
        if (Value < 0.9f)
        {
            zuoshang1_1.gameObject.SetActive(false);
            zuoshang1_2.gameObject.SetActive(false);
        }
        else
        {
            zuoshang1_1.gameObject.SetActive(true);
            zuoshang1_2.gameObject.SetActive(true);
            // The scale grows from sin 0 = 0 at Value 0.9 to sin(π/2) = 1 at 1.0, so these pieces
            // appear without a jump.
            float a = Mathf.Sin(Mathf.PI * (Value - 0.9f) * 5);
            zuoshang1_1.localScale = new Vector3(a, 1, 1);
            zuoshang1_2.localScale = new Vector3(a, 1, 1);
        }

        if (Value < 0.05f)
        {
            zuoshang1_3.gameObject.SetActive(true);
            zuoshang1_4.gameObject.SetActive(true);
            // This is the mirror case at the low end: cos gives 1 at Value 0 and falls to 0 at
            // 0.05, where the pieces are hidden.
            float a = Mathf.Cos(Mathf.PI * Value * 10);
            zuoshang1_3.localScale = new Vector3(a, 1, 1);
            zuoshang1_4.localScale = new Vector3(a, 1, 1);
        }
        else
        {
            zuoshang1_3.gameObject.SetActive(false);
            zuoshang1_4.gameObject.SetActive(false);
        }
    }


    void YouXiaCtr(float min, float max, float Value)
    {
        // The direction is reversed: Value 0 puts x at 63.148 and Value 1 at -61.452.
        YuoXiaQuXian.localPosition = new Vector3(max - (max - min) * Value+2.748f, -7.63f, 0);

        
        if (Value < 0.125f)
        {
            youxia2_1.gameObject.SetActive(true);
            youxia2_2.gameObject.SetActive(true);
            // Cos reaches 0 at Value 0.125, the hiding threshold, so the vertical scale shrinks
            // smoothly to nothing.
            float a = Mathf.Cos(Mathf.PI * Value * 4);
            youxia2_1.localScale = new Vector3(1, a, 1);
            youxia2_2.localScale = new Vector3(1, a, 1);
        }
        else
        {
            youxia2_1.gameObject.SetActive(false);
            youxia2_2.gameObject.SetActive(false);
        }
        if (Value < 0.85f)
        {
            youxia2_3.gameObject.SetActive(false);
            youxia2_4.gameObject.SetActive(false);
        }
        else
        {
            youxia2_3.gameObject.SetActive(true);
            youxia2_4.gameObject.SetActive(true);
            // 3.333 ≈ 1/0.3 maps 0.85 to 1.0 onto a quarter turn, so the scale rises from 0 to
            // about 1.
            float a = Mathf.Sin(Mathf.PI * (Value - 0.85f) * 3.333f);
            youxia2_3.localScale = new Vector3(1, a, 1);
            youxia2_4.localScale = new Vector3(1, a, 1);
        }
    }

    void YouYouCtr(float min, float max, float Value)
    {
        YuoYuoQuXian.localPosition = new Vector3(-82, min + (max - min) * Value, 0);

       

        if (Value < 0.15f)
        {
            youyou3_1.gameObject.SetActive(true);
            youyou3_2.gameObject.SetActive(true);
            // Cos reaches about 0 at Value 0.15, where these pieces are hidden.
            float a = Mathf.Cos(Mathf.PI * Value * 3.333f);
            youyou3_1.localScale = new Vector3(a, 1, 1);
            youyou3_2.localScale = new Vector3(a, 1, 1);
        }
        else
        {
            youyou3_1.gameObject.SetActive(false);
            youyou3_2.gameObject.SetActive(false);
        }
        if (Value > 0.95f)
        {
            youyou3_3.gameObject.SetActive(true);
            youyou3_4.gameObject.SetActive(true);
            float a = Mathf.Sin(Mathf.PI * (Value - 0.95f) *10);
            // Keeps the scale from going negative, which the sine would do once Value passed 1.05.
            if (a < 0)
            {
                a = 0;
            }
            youyou3_3.localScale = new Vector3(a, 1, 1);
            youyou3_4.localScale = new Vector3(a, 1, 1);
        }
        else
        {
            youyou3_3.gameObject.SetActive(false);
            youyou3_4.gameObject.SetActive(false);
        }
        
    }

    void OneToOneEvents(float p)
    {
        float a = Mathf.Sqrt(Mathf.Abs(p - 0.12f))*600;
    }

    void ScaleEvents()
    {
        // Odd press counts enlarge PanelMianBan to 1.15 over three seconds, and even counts return
        // it to 1.
        index++;
        if (index % 2 == 1)
        {
            iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1.15f, 1.15f, 1.15f), "time", 3));
        }
        else
        {
            iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 3));
        }
        myAudio.Play();
    }


    void CaculateValue(float p)
    {
        if (p < 0.25f)
        {
            QzoneLeftValue = p * 2 + 0.5f;
            QzoneRightValue = 0.5f - 2 * p;
        }
        else if(p<0.5f)
        {
            QzoneLeftValue = 1 - 2 * (p - 0.25f);
            QzoneRightValue = 2 * (p - 0.25f);
        }
        else if (p < 0.75f)
        {
            QzoneLeftValue = 0.5f - 2 * (p - 0.5f);
            QzoneRightValue = 2 * (p - 0.25f);
        }
        else
        {
            QzoneLeftValue = 2 * (p - 0.75f);
            QzoneRightValue = 2.5f - 2 * p;
        }
    }

  





}
