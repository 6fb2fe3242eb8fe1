/*
 * Switches a scene of Animators between an idle setup and two demonstrations by playing named
 * states and toggling GameObjects. Ini, which Start calls, shows twoBtns, hides resetbtn and puts
 * the car, humans, clocks, arrow, background and wheels into their stop states. XiaoCheCanKaoXi
 * and DiMianCanKaoXi each hide twoBtns, start a different mix of animations and show resetbtn.
 * Calling Ini again returns the scene to idle.
 */
using UnityEngine;
using UnityEngine.UI;
public class ar_wuli_zhongman : MonoBehaviour
{
    public Animator bgani;
    /// <summary>
    /// The helpers index fixed slots, so whells and humans need two entries each and clocks needs
    /// four.
    /// </summary>
    public Animator[] whells;
    public Animator[] humans;
    public Animator arrow;
    public Animator clock;
    public Animator[] clocks;
    public Animator car;
    public GameObject[] twoBtns;
    public GameObject resetbtn;
    // Use this for initialization
    void Start()
    {
        Ini();
    }
    void BgStop()
    {
        bgani.Play("buildstop");
    }
    void BgStart()
    {
        bgani.Play("buildstartAni");
    }
    void wheelStop()
    {
        whells[0].Play("wheelStop");
        whells[1].Play("wheelStop");
    }
    void wheelStart()
    {
        whells[0].Play("wheelStart");
        whells[1].Play("wheelStart");
    }
    void humanStop()
    {
        humans[0].Play("carhumanstop");
        humans[1].Play("goundhumanstop");
    }
    /// <summary>
    /// Plays the start state on humans[0] but deactivates humans[1]; humenStart and humenIni
    /// reactivate it.
    /// </summary>
    void humanHide()
    {
        humans[0].Play("startCarhuman");
        humans[1].gameObject.SetActive(false);
    }
    void humenStart()
    {
        humans[0].gameObject.SetActive(true);
        humans[1].gameObject.SetActive(true);
        humans[0].Play("startCarhuman");
        humans[1].Play("start");
    }
    /// <summary>
    /// Reactivates both humans first because humanHide may have deactivated humans[1].
    /// </summary>
    void humenIni()
    {
        humans[0].gameObject.SetActive(true);
        humans[1].gameObject.SetActive(true);
        humans[0].Play("carhumanstop");
        humans[1].Play("goundhumanstop");
    }
    void ClockGound4Stop()
    {
        clocks[0].Play("clockstop");
        clocks[1].Play("clockstop");
        clocks[2].Play("clockstop");
        clocks[3].Play("clockstop");
    }
    void ClockGound4Start()
    {
        clocks[0].gameObject.SetActive(true);
        clocks[1].gameObject.SetActive(true);
        clocks[2].gameObject.SetActive(true);
        clocks[3].gameObject.SetActive(true);
        clocks[0].Play("clockstart");
        clocks[1].Play("clockstart");
        clocks[2].Play("clockstart");
        clocks[3].Play("clockstart");
    }
    void ClockGound4Hide()
    {
        clocks[0].gameObject.SetActive(false);
        clocks[1].gameObject.SetActive(false);
        clocks[2].gameObject.SetActive(false);
        clocks[3].gameObject.SetActive(false);
    }
    void ClockCarStop()
    {
        clock.Play("clockstop");
    }
    void ClockCarStart()
    {
        clock.Play("clockstart");
    }
    void arrowStop()
    {
        arrow.Play("stop");
    }
    void arrowZhiStart()
    {
        arrow.Play("tanzhistart");
    }
    void arrowWanStart()
    {
        arrow.Play("tanwanstart");
    }
    void carStart()
    {
        car.Play("carmove");
    }
    void carStop()
    {
        car.Play("carstop");
    }
    void carShake()
    {
        car.Play("carShake");
    }
    void resetHide()
    {
        resetbtn.gameObject.SetActive(false);
    }
    void resetOccur()
    {
        resetbtn.gameObject.SetActive(true);
    }
    void TwoBtnHide()
    {
        for (int i = 0; i < twoBtns.Length; i++)
        {
            twoBtns[i].SetActive(false);
        }
    }
    void TwoBtnOccur()
    {
        for (int i = 0; i < twoBtns.Length; i++)
        {
            twoBtns[i].SetActive(true);
        }
    }
    /// <summary>
    /// The ground clocks are hidden at idle; only DiMianCanKaoXi shows them again through
    /// ClockGound4Start.
    /// </summary>
    public void Ini()
    {
        TwoBtnOccur();
        resetHide();
        carStop();
        humenIni();
        ClockGound4Hide();
        arrowStop();
        ClockCarStop();
        BgStop();
        wheelStop();
    }

    /// <summary>
    /// The car shakes in place while the background and wheels run, the ground clocks stay hidden
    /// and humans[1] is deactivated.
    /// </summary>
    public void XiaoCheCanKaoXi()
    {
        TwoBtnHide();
        carShake();
        humanHide();
        ClockGound4Hide();
        arrowZhiStart();
        ClockCarStart();
        BgStart();
        wheelStart();
        resetOccur();
    }
    /// <summary>
    /// The car moves while the background stays stopped, and both humans and all four ground clocks
    /// start; like XiaoCheCanKaoXi, it starts the wheels and the car clock.
    /// </summary>
    public void DiMianCanKaoXi()
    {
        TwoBtnHide();
        carStart();
        humenStart();
        ClockGound4Start();
        arrowWanStart();
        ClockCarStart();
        BgStop();
        wheelStart();
        resetOccur();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
