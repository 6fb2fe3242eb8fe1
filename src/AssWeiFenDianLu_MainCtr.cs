/*
 * Runs a circuit demonstration that switches between integral and differential forms using two
 * toggle buttons. Each button flips a pair of labels on every press, and the switch button also
 * plays its own animation. Both then call Event11, which reads which labels are visible to pick
 * one of four combinations of shown parts, waveform animation, narration clip, caption and axis
 * set. SingleWin is rescaled every frame against the main camera's field of view.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWeiFenDianLu_MainCtr : MonoBehaviour {

    public Button mBt_JiFenWeiFen;
    public Button mBt_KaiGuan;
    public GameObject Cobj, Robj;
    int index1;
    public Text mbn11, mbn12;
    public Text mbn21, mbn22;
    int index2;
    public Animator myAni,myAni2;

    public Text myText;



    AudioSource mySource;
    public AudioClip clip1, clip11, clip2, clip3;

    public GameObject one, two, three, four;
    public GameObject ZUOBIAO1, ZUOBIAO2;

    public GameObject dianluTu;
    public Camera MainCam;
    float fieldView;
    public GameObject SingleWin;
    Vector3 ScaleWin;
    float ratio;
    float tanPrivate;


    // Use this for initialization
    void Start () {
        ini();
        mySource = GetComponent<AudioSource>();
        ScaleWin = SingleWin.transform.localScale;
        // 0.30543262 rad is 17.5 degrees, half of a 35 degree field of view used as CaCulate's
        // reference.
        tanPrivate = Mathf.Tan(0.30543262f);

    }

    public void ini()
    {
        if (mBt_JiFenWeiFen)
        {
            mBt_JiFenWeiFen.onClick.AddListener(() => {

                // Counts presses from 0, so the first press is odd and shows mbn12; even counts
                // show mbn11 again.
                index1++;

                if (index1 % 2 == 0)
                {
                    mbn11.gameObject.SetActive(true);
                    mbn12.gameObject.SetActive(false);
                }
                else
                {

                    mbn11.gameObject.SetActive(false);
                    mbn12.gameObject.SetActive(true);
                }
                Event11();
            });
        }
        if (mBt_KaiGuan)
        {
            mBt_KaiGuan.onClick.AddListener(() => {
                // Uses the same parity scheme: odd counts show mbn22 and play guan, even counts
                // show mbn21 and play kai. myAni2 is optional.
                index2++;

                if (index2 % 2 == 0)
                {
                    mbn21.gameObject.SetActive(true);
                    mbn22.gameObject.SetActive(false);
                    if (myAni2)
                    {
                        myAni2.Play("kai");

                    }

                }
                else
                {

                    mbn21.gameObject.SetActive(false);
                    mbn22.gameObject.SetActive(true);
                    if (myAni2)
                    {
                        myAni2.Play("guan");

                    }

                }
                Event11();
            });
        }
    }



    /// <summary>
    /// The case is chosen from activeInHierarchy of mbn11 and mbn21, so a label whose parent is
    /// inactive counts as hidden. For example, with both hidden it shows two and four, plays bihe2
    /// with clip3 and switches to ZUOBIAO2, the only case that does.
    /// </summary>
    public void Event11()
    {
        if (mbn11.gameObject.activeInHierarchy)
        {
            one.SetActive(true);
            three.SetActive(true);
            two.SetActive(false);
            four.SetActive(false);
            if (mbn21.gameObject.activeInHierarchy)
            {

                myAni.Play("fang1");
                mySource.clip = clip1;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出信号是0,电路是积分电路。";
                ZUOBIAO1.SetActive(true);
                ZUOBIAO2.SetActive(false);
            }
            else
            {
                myAni.Play("bihe123");

                mySource.clip = clip2;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出是三角波信号,电路是积分电路。";
                ZUOBIAO1.SetActive(true);
                ZUOBIAO2.SetActive(false);
            }

        }
        else
        {
            one.SetActive(false);
            three.SetActive(false);
            two.SetActive(true);
            four.SetActive(true);
            if (mbn21.gameObject.activeInHierarchy)
            {
                myAni.Play("fang1");

                mySource.clip = clip11;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出信号是0,电路是微分电路。";
                ZUOBIAO1.SetActive(true);
                ZUOBIAO2.SetActive(false);
            }
            else
            {
                myAni.Play("bihe2");
                mySource.clip = clip3;
                mySource.Play();
                myText.text = "示波器输入是方波信号，输出是尖脉冲信号,电路是微分电路。";
                ZUOBIAO1.SetActive(false);
                ZUOBIAO2.SetActive(true);
            }



        }
    }

    public void Event12()
    {



    }

    public void Dianlutu()
    {
        // Clears the caption and sets the animator to none before showing the diagram and stopping
        // the narration.
        myText.text = string.Empty;
        myAni.Play("none");
        dianluTu.SetActive(true);
        mySource.Stop();
    }


    /// <summary>
    /// Scales SingleWin by tan(fov/2) over tan(17.5°), which keeps it 1:1 at a 35° view; a 50° view
    /// gives 0.466/0.315 ≈ 1.48.
    /// </summary>
    void CaCulate()
    {
        fieldView = MainCam.fieldOfView;
        float f = Mathf.Tan(fieldView * Mathf.PI / 360);

        ratio = f / tanPrivate;

        SingleWin.transform.localScale = new Vector3(ScaleWin.x * ratio, ScaleWin.y * ratio, ScaleWin.z * ratio);

    }
    void Update()
    {
        CaCulate();
    }
}
