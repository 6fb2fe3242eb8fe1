/*
 * Spins the compressor fan, found by name at Start, by a fixed angle each physics step.
 */
using UnityEngine;

public class Refrigerator : MonoBehaviour
{
    //压缩机螺旋桨
    private Transform GQ_WL_Compressor_Flabellum;
    private float GQ_WL_Compressor_REV = 30;


    // Use this for initialization
    void Start ()
    {
        Init();	
	}

    void Init()
    {
        GQ_WL_Compressor_Flabellum = GameObject.Find("Compressor_Flabellum").transform;
    }
	
    void FixedUpdate()
    {
        CompressorControl();
    }

    /// <summary>
    /// 压缩机控制
    /// </summary>
    void CompressorControl()
    {
        // Turns 30 degrees per FixedUpdate, so the rate depends on the fixed timestep and not on
        // the frame rate.
        GQ_WL_Compressor_Flabellum.Rotate(Vector3.left, GQ_WL_Compressor_REV);
    }

}
