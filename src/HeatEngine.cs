/*
 * Animates a heat-engine model in physics steps. Init, run from Start, looks up the piston, intake
 * valve, pump sector parts and boiler door by scene name. Each FixedUpdate then moves them. The
 * piston, valve and door follow Mathf.PingPong of Time.time, so their positions depend only on
 * elapsed time. The pump turns a fixed angle per physics step. WaterScaler can shrink a water mesh
 * along z and reset it in a loop, using the speed and isScale fields as state between calls.
 */
using UnityEngine;
public class HeatEngine : MonoBehaviour {

    //活塞
    private Transform GQ_WL_Piston;

    //进气缸气门
    private Transform GQ_WL_AirCylinder_Vavle;
    private const float GQ_WL_AirCylinder_Vavle_Start = -0.3f;
    private const float GQ_WL_AirCylinder_Vavle_End = -0.05f;

    //扇形环将
    private Transform GQ_WL_SectorAnnularityParts;
    private const float GQ_WL_SectorAnnularityParts_RotateDeg = 30;
    /// <summary>
    /// Lerp factor growth used by WaterScaler; it goes up by 0.2 per call while shrinking and is
    /// set back to 0.2 on reset.
    /// </summary>
    private float speed = 0.2f;

    //锅炉进气门
    private Transform GQ_WL_Door;
    private const float GQ_WL_Door_Start = -2.84f;
    private const float GQ_WL_Door_End = -3.4f;

    //锅炉水蒸气相关
    private Transform GQ_WL_Water_01;
    private float GQ_WL_Water_01_StartLength;
    private const float GQ_WL_Water_EndLength = 0f;

    //流水斜前进中间部分
    private bool isScale;



    // Use this for initialization
    void Start ()
    {
        Init();	
	}

    void Init()
    {
        // Each name must match an active scene object, or reading .transform on the null result
        // throws.
        GQ_WL_Piston = GameObject.Find("Piston").transform;
        GQ_WL_AirCylinder_Vavle = GameObject.Find("AirCylinder_Vavle").transform;
        GQ_WL_SectorAnnularityParts = GameObject.Find("SectorAnnularityParts").transform;
        GQ_WL_Door = GameObject.Find("Door").transform;
        
    }

    void FixedUpdate ()
    {
        AirCylinderControl();
        WaterPumpControl();
        BoilerControl();
        WaterControl();

    }

    /// <summary>
    /// 气缸控制
    /// </summary>
    void AirCylinderControl()
    {
        // PingPong(t, 1.2) runs 0 to 1.2 and back, so piston x swings between 0.3 and -0.9 over a
        // 2.4 second cycle.
        GQ_WL_Piston.localPosition = new Vector3(-Mathf.PingPong(Time.time, 1.2f) + 0.3f, GQ_WL_Piston.localPosition.y, GQ_WL_Piston.localPosition.z);
        // Valve z swings between -0.05 and -0.30 over a 0.5 second cycle, the range set by the two
        // valve constants.
        GQ_WL_AirCylinder_Vavle.localPosition = new Vector3(GQ_WL_AirCylinder_Vavle.localPosition.x, GQ_WL_AirCylinder_Vavle.localPosition.y, -Mathf.PingPong(Time.time, 0.25f) + GQ_WL_AirCylinder_Vavle_End);
    }

    /// <summary>
    /// 水泵控制
    /// </summary>
    void WaterPumpControl()
    {
        // Turns 30 degrees per physics step, so the pump's speed follows the fixed timestep rather
        // than real time.
        GQ_WL_SectorAnnularityParts.Rotate(Vector3.right, -(GQ_WL_SectorAnnularityParts_RotateDeg));
    }

    /// <summary>
    /// 锅炉控制
    /// </summary>
    void BoilerControl()
    {
        // The ping-pong length is -2.84 - (-3.4) = 0.56, so door y moves between -2.84 and -3.40.
        GQ_WL_Door.localPosition = new Vector3(GQ_WL_Door.localPosition.x, -Mathf.PingPong(Time.time, GQ_WL_Door_Start - GQ_WL_Door_End) + GQ_WL_Door_Start, GQ_WL_Door.localPosition.z);
    }

    /// <summary>
    /// 液体控制
    /// </summary>
    void WaterControl()
    {
    }

    /// <summary>
    /// 液体随时间缩放
    /// </summary>
    /// <param name="water">水物体：</param>
    /// <param name="startLength">初始长度</param>
    void WaterScaler(ref Transform water,float startLength)
    {
        // Ratio of the current z length to the starting length: 1 when full, near 0 when drained.
        float ratio = water.localScale.z / (startLength);

        Debug.Log("ratio: " + ratio);

        // Starts a shrink cycle once the water is above 90 percent of its start length.
        if (ratio > 0.9f)
        {
            isScale = true;
        }
        if (isScale)
        {
            speed += 0.2f;
            // Lerps from the start length rather than the current one, so each call sets z
            // directly from the growing speed. With fixedDeltaTime 0.02, the first call gives
            // speed 0.4 and t 0.008, so z becomes 0.992 of the start length.
            water.localScale = new Vector3(water.localScale.x, water.localScale.y, Mathf.Lerp(startLength, GQ_WL_Water_EndLength, speed * Time.fixedDeltaTime));
        }
        // Below 10 percent (t above 0.9, about speed 45 at a 0.02 step), the water snaps back to
        // full length and the cycle state is cleared.
        if (ratio < 0.1f)
        {
            water.localScale = new Vector3(water.localScale.x, water.localScale.y, startLength);
            speed = 0.2f;
            isScale = false;
        }
        Debug.Log(water.localScale.z);
    }
}
