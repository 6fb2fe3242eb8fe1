/*
 * Drives a photoelectric-effect circuit model. Start first runs Init, which finds the switches,
 * slider and meter pointers by name and takes the Animator on this object. It then runs
 * AniController, which schedules named methods at fixed times. Each scheduled method sets an
 * Animator bool and a layer weight. The other methods each move a part one small step per call and
 * stop at a limit. The public flags give outside code state to read or set, and the K2 step
 * methods use the CloseDown flag to pick a direction.
 */
using UnityEngine;

public class PhotoelectricEffect : MonoBehaviour
{
    //开关K1
    private Transform GQ_PHY_Switch_K1;
    public bool GQ_PHY_Switch_K1_Close;

    //开关K2
    private Transform GQ_PHY_Switch_K2;
    public bool GQ_PHY_Switch_K2_CloseUp;
    public bool GQ_PHY_Switch_K2_CloseDown;


    //滑动条
    private Transform GQ_PHX_Slider;
    public bool GQ_PHX_Slider_IsMove;
    /// <summary>
    /// SliderMove moves x from here toward EndPoint and SliderMoveToLeft moves it toward LeftPoint,
    /// both 0.01 per call.
    /// </summary>
    private Vector3 GQ_PHX_Slider_StartPoint = new Vector3(0.04f, 0, 0);
    private Vector3 GQ_PHX_Slider_EndPoint = new Vector3(-0.08f, 0, 0);
    private Vector3 GQ_PHX_Slider_LeftPoint = new Vector3(0.24f, 0, 0);
    /// <summary>
    /// Degrees turned per call by each switch step method.
    /// </summary>
    private const float GQ_PHY_Switch_Deg_Speed = 10.0f;

    //测量电压
    private Transform GQ_PHX_Voltmeter_Pointer;
    public bool GQ_PHX_Voltmeter_Pointer_IsRotate;

    //电流
    private Transform GQ_PHX_Amperemeter_Pointer;

    private Animator GQ_PHX_Ani;

    void Start()
    {
        Init();
        AniController();
    }

    void Init()
    {
        GQ_PHY_Switch_K1 = GameObject.Find("Switch_K1").transform;
        GQ_PHY_Switch_K2 = GameObject.Find("Switch_K2").transform;
        GQ_PHX_Slider = GameObject.Find("Slider").transform;
        GQ_PHX_Voltmeter_Pointer = GameObject.Find("Voltmeter_Pointer").transform;
        GQ_PHX_Amperemeter_Pointer = GameObject.Find("Amperemeter_Pointer").transform;
        GQ_PHX_Ani = GetComponent<Animator>();
    }

    void Switch_K1_Close()
    {
        // Keeps turning 10 degrees per call while the local x Euler angle reads below 350.
        if (GQ_PHY_Switch_K1.localEulerAngles.x < 350f)
        {
            GQ_PHY_Switch_K1.Rotate(-(Vector3.up), GQ_PHY_Switch_Deg_Speed);
        }
    }

    void Switch_K2_CloseUp()
    {
        // Closing upward is blocked while the CloseDown flag is set, so the two K2 directions do
        // not fight.
        if (GQ_PHY_Switch_K2.localEulerAngles.x < 350f && !GQ_PHY_Switch_K2_CloseDown)
        {
            GQ_PHY_Switch_K2.Rotate(-Vector3.up, GQ_PHY_Switch_Deg_Speed);
        }
    }

    void Switch_K2_CloseDown()
    {
        // Turns back the other way only while CloseDown is set and the x angle is above 0.
        if (GQ_PHY_Switch_K2.localEulerAngles.x > 0 && GQ_PHY_Switch_K2_CloseDown)
        {
            Debug.Log("fuck");
            GQ_PHY_Switch_K2.Rotate(Vector3.up, GQ_PHY_Switch_Deg_Speed);
        }
    }

    void SliderMove()
    {
        //设定最大值
        if (GQ_PHX_Slider.localPosition.x > GQ_PHX_Slider_EndPoint.x)
        {
            // From 0.04, twelve calls of 0.01 reach -0.08; the check stops further moves once x is
            // at or below the end point.
            GQ_PHX_Slider.localPosition -= new Vector3(0.01f, 0, 0);
        }
    }

    void SliderMoveToLeft()
    {
        // Moves toward 0.24, logging both positions on each step.
        if (GQ_PHX_Slider.localPosition.x < GQ_PHX_Slider_LeftPoint.x)
        {
            Debug.Log("GQ_PHX_Slider.localPosition.x :" + GQ_PHX_Slider.localPosition.x);
            Debug.Log("GQ_PHX_Slider_LeftPoint.x :" + GQ_PHX_Slider_LeftPoint.x);

            GQ_PHX_Slider.localPosition += new Vector3(0.01f, 0, 0);
        }
    }

    void Voltmeter_Pointer_Rotate()
    {
        // Euler angles read 0 to 360, so a pointer slightly below zero reads above 350. The test
        // lets it climb from there to about 90, and from 0 that takes 36 steps of 2.5 degrees.
        if (GQ_PHX_Voltmeter_Pointer.localEulerAngles.z < 90 || GQ_PHX_Voltmeter_Pointer.localEulerAngles.z > 350)
        {
            GQ_PHX_Voltmeter_Pointer.Rotate(Vector3.forward, 2.5f);
        }
    }

    void Amperemeter_Pointer_Rotate()
    {
        // Same scheme for the ammeter, letting it run from just below zero (read above 299) up to
        // 40 degrees.
        if (GQ_PHX_Amperemeter_Pointer.localEulerAngles.z < 40 || GQ_PHX_Amperemeter_Pointer.localEulerAngles.z > 299)
        {
            GQ_PHX_Amperemeter_Pointer.Rotate(Vector3.forward, 2.5f);
        }
    }

    void AniController()
    {
        // Invoke finds methods by their string name, so renaming any target stops it from running
        // without an error. The timeline is 1 s layer 1 on, 6 s layer 2 on, 7 s layer 3 on, 15 s
        // layer 3 off with layers 4 and 5 on, and 23 s layer 5 off with layer 6 on. The schedule
        // itself never lowers layers 1, 2 or 4.
        Invoke("K1_Current_AniPlay", 1.0f);
        Invoke("K2_CloseUp_Controller_AniPlay", 6f);
        Invoke("K2_CloseUp_Current_AniPlay", 7f);
        Invoke("K2_CloseUp_Current_AniStop", 15.0f);
        Invoke("K2_CloseDown_Controller_AniPlay", 15.0f);
        Invoke("K2_CloseDown_Current_AniPlay", 15.0f);
        Invoke("K2_CloseDown_Current_AniStop", 23.0f);
        Invoke("Cutoff_Votagle_AniPlay", 23.0f);
    }

    void K1_Current_AniPlay()
    {
        // Bool names must match the Animator's parameters, and layer indices follow the layer
        // order in its controller.
        GQ_PHX_Ani.SetBool("K1_Current_IsPlay", true);
        GQ_PHX_Ani.SetLayerWeight(1, 1);
    }

    void K2_CloseUp_Controller_AniPlay()
    {
        GQ_PHX_Ani.SetBool("K2_CloseUp_Controller_IsPlay", true);
        GQ_PHX_Ani.SetLayerWeight(2, 1);
    }
    void K2_CloseUp_Controller_AniStop()
    {
        GQ_PHX_Ani.SetLayerWeight(2, 0);
    }

    void K2_CloseUp_Current_AniPlay()
    {
        GQ_PHX_Ani.SetBool("K2_CloseUp_Current_IsPlay", true);
        GQ_PHX_Ani.SetLayerWeight(3, 1);
    }

    void K2_CloseUp_Current_AniStop()
    {
        GQ_PHX_Ani.SetLayerWeight(3, 0);
    }

    void K2_CloseDown_Controller_AniPlay()
    {
        GQ_PHX_Ani.SetBool("K2_CloseDown_Controller_IsPlay", true);
        GQ_PHX_Ani.SetLayerWeight(4, 1);
    }

    void K2_CloseDown_Controller_AniStop()
    { 
        GQ_PHX_Ani.SetLayerWeight(4, 0);
    }

    void K2_CloseDown_Current_AniPlay()
    {
        GQ_PHX_Ani.SetBool("K2_CloseDown_Current_IsPlay", true);
        GQ_PHX_Ani.SetLayerWeight(5, 1);
    }

    void K2_CloseDown_Current_AniStop()
    {
        GQ_PHX_Ani.SetLayerWeight(5, 0);
    }

    void Cutoff_Votagle_AniPlay()
    {
        GQ_PHX_Ani.SetBool("Cut-off_Votagle_IsPlay", true);
        GQ_PHX_Ani.SetLayerWeight(6, 1);
    }
}
