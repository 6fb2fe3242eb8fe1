/*
 * Drives a crank, rod and valve animation with particle effects in a Unity scene, one fixed step
 * at a time. Start calls Init once, which finds every part by scene object name, caches it in
 * fields, pauses all particle systems and measures the valve offset. FixedUpdate then turns the
 * camshaft, the four crank assemblies and a gear by fixed angles, scrolls a texture on the Track
 * renderer, and moves the valves chosen by two flags, isMove_04_01 and isMove_03_02. It then flips
 * those flags from the local height of Axis_04 and Axis_03. While isMove_04_01 is false, the
 * height of Axis_04 also sets the Burn and Smoke flags, and these choose which particle systems
 * play in all four numbered groups at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// None of these private fields is serialized or set from the Inspector, so scene object names are
/// the only link between this component and the model.
/// </summary>
public class EngineController : MonoBehaviour {
    /******************** 零件查找赋值 *********************/

    /****** GQ_4_WL ******/
    private Transform GQ_WL_Gear_01; //齿轮_01

    //曲柄_01相关
    private Transform GQ_WL_BentAxle_01;
    /// <summary>
    /// Each crank group has the same five parts: BentAxle is rotated, the rod is pinned to
    /// Sphere_xx_1's position each step, and Axis copies only Sphere_xx_2's world height.
    /// </summary>
    private Transform GQ_WL_Axis_01;
    private Transform GQ_WL_Sphere_01_1;
    private Transform GQ_WL_Sphere_01_2;
    private Transform GQ_WL_ConnectingRod_01;

    //曲柄_02相关
    private Transform GQ_WL_BentAxle_02;
    private Transform GQ_WL_Axis_02;
    private Transform GQ_WL_Sphere_02_1;
    private Transform GQ_WL_Sphere_02_2;
    private Transform GQ_WL_ConnectingRod_02;

    //曲柄_03相关
    private Transform GQ_WL_BentAxle_03;
    private Transform GQ_WL_Axis_03;
    private Transform GQ_WL_Sphere_03_1;
    private Transform GQ_WL_Sphere_03_2;
    private Transform GQ_WL_ConnectingRod_03;

    //曲柄_04相关
    private Transform GQ_WL_BentAxle_04;
    private Transform GQ_WL_Axis_04;
    private Transform GQ_WL_Sphere_04_1;
    private Transform GQ_WL_Sphere_04_2;
    private Transform GQ_WL_ConnectingRod_04;

    //曲柄_04活塞移动相关
    private float GQ_WL_Axis_04_OriginPoint;
    private float GQ_WL_Axis_04_MovePoint;

    //曲柄运动角度
    private const float GQ_WL_Axis_RotateDeg = 6.0f;
    /// <summary>
    /// Rod swing per step, applied with a sign picked from the crank's current euler z angle in
    /// BentAxleControl.
    /// </summary>
    private const float GQ_WL_ConnectingRod_RotateDeg = 3.6f;

    /// <summary>
    /// FixedUpdate writes to materials[1], so this renderer must carry at least two materials or
    /// the index throws.
    /// </summary>
    private Renderer GQ_WL_Track;
    /// <summary>
    /// Grows by 0.5 per second of fixed time and is never wrapped; after 4 s of steps it is 2.0.
    /// </summary>
    private float offset;

    /**** Valve气门部分零件查找赋值 ****/

    //气门1相关
    private Transform GQ_WL_Valve_01;
    /// <summary>
    /// Each valve group is a valve, a spring that is scaled, a seat, and a Position marker that
    /// both the seat and the valve are snapped to.
    /// </summary>
    private Transform GQ_WL_Valve_Spring_01;
    private Transform GQ_WL_Valve_SpringSeat_01;
    private Transform GQ_WL_Valve_SpringSeat_Position_01;

    //气门2相关
    private Transform GQ_WL_Valve_02;
    private Transform GQ_WL_Valve_Spring_02;
    private Transform GQ_WL_Valve_SpringSeat_02;
    private Transform GQ_WL_Valve_SpringSeat_Position_02;

    //气门3相关
    private Transform GQ_WL_Valve_03;
    private Transform GQ_WL_Valve_Spring_03;
    private Transform GQ_WL_Valve_SpringSeat_03;
    private Transform GQ_WL_Valve_SpringSeat_Position_03;

    //气门4相关
    private Transform GQ_WL_Valve_04;
    private Transform GQ_WL_Valve_Spring_04;
    private Transform GQ_WL_Valve_SpringSeat_04;
    private Transform GQ_WL_Valve_SpringSeat_Position_04;

    //气门5相关
    private Transform GQ_WL_Valve_05;
    private Transform GQ_WL_Valve_Spring_05;
    private Transform GQ_WL_Valve_SpringSeat_05;
    private Transform GQ_WL_Valve_SpringSeat_Position_05;

    //气门6相关
    private Transform GQ_WL_Valve_06;
    private Transform GQ_WL_Valve_Spring_06;
    private Transform GQ_WL_Valve_SpringSeat_06;
    private Transform GQ_WL_Valve_SpringSeat_Position_06;

    //气门7相关
    private Transform GQ_WL_Valve_07;
    private Transform GQ_WL_Valve_Spring_07;
    private Transform GQ_WL_Valve_SpringSeat_07;
    private Transform GQ_WL_Valve_SpringSeat_Position_07;

    //气门8相关
    private Transform GQ_WL_Valve_08;
    private Transform GQ_WL_Valve_Spring_08;
    private Transform GQ_WL_Valve_SpringSeat_08;
    private Transform GQ_WL_Valve_SpringSeat_Position_08;

    //气门下降偏移
    private float GQ_WL_Valve_offset;

    //是否运动
    private bool isMove_04_01;
    /// <summary>
    /// Chooses valves 3 and 6 (true) or 4 and 5 (false). isMove_04_01 likewise chooses valves 2 and
    /// 7 or 1 and 8, and it also gates the particle logic. Both flags start true in Init.
    /// </summary>
    private bool isMove_03_02;
    /// <summary>
    /// Turned -6 degrees every fixed step, opposite to Gear_01.
    /// </summary>
    private Transform GQ_WL_Camshaft;

    /**** Particle特效粒子部分零件查找赋值 ****/
    private ParticleSystem GQ_WL_SmokeParticles_04;
    /// <summary>
    /// Each numbered group has a standalone smoke system, a gas system and three burn-stage systems
    /// (Gas, Burn, Smoke). The three burn methods leave exactly one of those three stage systems
    /// playing per group.
    /// </summary>
    private ParticleSystem GQ_WL_GasParticles_04;
    private ParticleSystem GQ_WL_BurnParticles_Gas_04;
    private ParticleSystem GQ_WL_BurnParticles_Burn_04;
    private ParticleSystem GQ_WL_BurnParticles_Smoke_04;            

    private ParticleSystem GQ_WL_SmokeParticles_03;
    private ParticleSystem GQ_WL_GasParticles_03;
    private ParticleSystem GQ_WL_BurnParticles_Gas_03;
    private ParticleSystem GQ_WL_BurnParticles_Burn_03;
    private ParticleSystem GQ_WL_BurnParticles_Smoke_03;

    private ParticleSystem GQ_WL_SmokeParticles_02;
    private ParticleSystem GQ_WL_GasParticles_02;
    private ParticleSystem GQ_WL_BurnParticles_Gas_02;
    private ParticleSystem GQ_WL_BurnParticles_Burn_02;
    private ParticleSystem GQ_WL_BurnParticles_Smoke_02;

    private ParticleSystem GQ_WL_SmokeParticles_01;
    private ParticleSystem GQ_WL_GasParticles_01;
    private ParticleSystem GQ_WL_BurnParticles_Gas_01;
    private ParticleSystem GQ_WL_BurnParticles_Burn_01;
    private ParticleSystem GQ_WL_BurnParticles_Smoke_01;

    /// <summary>
    /// Set only while isMove_04_01 is false, from the height bands of Axis_04. They are not reset
    /// when isMove_04_01 turns true again, so the last chosen stage carries into the next time the
    /// flag is false.
    /// </summary>
    private bool Burn;
    private bool Smoke;



    /// <summary>
    /// Unity runs Start before the first FixedUpdate, so every field FixedUpdate dereferences is
    /// assigned by then.
    /// </summary>
    private void Start()
    {
        Init();
    }

    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object. A renamed or disabled part
    /// therefore throws on .transform or GetComponent, which aborts Init and leaves every later
    /// field unassigned.
    /// </summary>
    private void Init()
    {
        //GQ_4_WL曲柄_01相关
        GQ_WL_Sphere_01_2 = GameObject.Find("Sphere_01_2").transform;
        GQ_WL_Sphere_01_1 = GameObject.Find("Sphere_01_1").transform;
        GQ_WL_Axis_01 = GameObject.Find("Axis_01").transform;
        GQ_WL_BentAxle_01 = GameObject.Find("BentAxle_01").transform;
        GQ_WL_ConnectingRod_01 = GameObject.Find("ConnectingRod_01").transform;

        //GQ_4_WL曲柄_02相关
        GQ_WL_Sphere_02_2 = GameObject.Find("Sphere_02_2").transform;
        GQ_WL_Sphere_02_1 = GameObject.Find("Sphere_02_1").transform;
        GQ_WL_Axis_02 = GameObject.Find("Axis_02").transform;
        GQ_WL_BentAxle_02 = GameObject.Find("BentAxle_02").transform;
        GQ_WL_ConnectingRod_02 = GameObject.Find("ConnectingRod_02").transform;

        //GQ_4_WL曲柄_03相关
        GQ_WL_Sphere_03_2 = GameObject.Find("Sphere_03_2").transform;
        GQ_WL_Sphere_03_1 = GameObject.Find("Sphere_03_1").transform;
        GQ_WL_Axis_03 = GameObject.Find("Axis_03").transform;
        GQ_WL_BentAxle_03 = GameObject.Find("BentAxle_03").transform;
        GQ_WL_ConnectingRod_03 = GameObject.Find("ConnectingRod_03").transform;

        //GQ_4_WL曲柄_04相关
        GQ_WL_Sphere_04_2 = GameObject.Find("Sphere_04_2").transform;
        GQ_WL_Sphere_04_1 = GameObject.Find("Sphere_04_1").transform;
        GQ_WL_Axis_04 = GameObject.Find("Axis_04").transform;
        GQ_WL_BentAxle_04 = GameObject.Find("BentAxle_04").transform;
        GQ_WL_ConnectingRod_04 = GameObject.Find("ConnectingRod_04").transform;
        // Records Axis_04's starting local height in both fields.
        GQ_WL_Axis_04_OriginPoint = GQ_WL_Axis_04.localPosition.y;
        GQ_WL_Axis_04_MovePoint = GQ_WL_Axis_04.localPosition.y;

        GQ_WL_Gear_01 = GameObject.Find("Gear_01").transform;
        // The Track object needs a Renderer component; its second material is the one scrolled
        // each step.
        GQ_WL_Track = GameObject.Find("Track").GetComponent<Renderer>();

        /******************** 气门部分零件查找赋值 *********************/

        //气门1相关
        GQ_WL_Valve_01 = GameObject.Find("Valve_01").transform;
        GQ_WL_Valve_Spring_01 = GameObject.Find("Valve_Spring_01").transform;
        GQ_WL_Valve_SpringSeat_01 = GameObject.Find("Valve_SpringSeat_01").transform;
        GQ_WL_Valve_SpringSeat_Position_01 = GameObject.Find("Valve_SpringSeat_Position_01").transform;

        //气门2相关
        GQ_WL_Valve_02 = GameObject.Find("Valve_02").transform;
        GQ_WL_Valve_Spring_02 = GameObject.Find("Valve_Spring_02").transform;
        GQ_WL_Valve_SpringSeat_02 = GameObject.Find("Valve_SpringSeat_02").transform;
        GQ_WL_Valve_SpringSeat_Position_02 = GameObject.Find("Valve_SpringSeat_Position_02").transform;

        //气门3相关
        GQ_WL_Valve_03 = GameObject.Find("Valve_03").transform;
        GQ_WL_Valve_Spring_03 = GameObject.Find("Valve_Spring_03").transform;
        GQ_WL_Valve_SpringSeat_03 = GameObject.Find("Valve_SpringSeat_03").transform;
        GQ_WL_Valve_SpringSeat_Position_03 = GameObject.Find("Valve_SpringSeat_Position_03").transform;

        //气门4相关
        GQ_WL_Valve_04 = GameObject.Find("Valve_04").transform;
        GQ_WL_Valve_Spring_04 = GameObject.Find("Valve_Spring_04").transform;
        GQ_WL_Valve_SpringSeat_04 = GameObject.Find("Valve_SpringSeat_04").transform;
        GQ_WL_Valve_SpringSeat_Position_04 = GameObject.Find("Valve_SpringSeat_Position_04").transform;

        //气门5相关
        GQ_WL_Valve_05 = GameObject.Find("Valve_05").transform;
        GQ_WL_Valve_Spring_05 = GameObject.Find("Valve_Spring_05").transform;
        GQ_WL_Valve_SpringSeat_05 = GameObject.Find("Valve_SpringSeat_05").transform;
        GQ_WL_Valve_SpringSeat_Position_05 = GameObject.Find("Valve_SpringSeat_Position_05").transform;

        //气门6相关
        GQ_WL_Valve_06 = GameObject.Find("Valve_06").transform;
        GQ_WL_Valve_Spring_06 = GameObject.Find("Valve_Spring_06").transform;
        GQ_WL_Valve_SpringSeat_06 = GameObject.Find("Valve_SpringSeat_06").transform;
        GQ_WL_Valve_SpringSeat_Position_06 = GameObject.Find("Valve_SpringSeat_Position_06").transform;

        //气门7相关
        GQ_WL_Valve_07 = GameObject.Find("Valve_07").transform;
        GQ_WL_Valve_Spring_07 = GameObject.Find("Valve_Spring_07").transform;
        GQ_WL_Valve_SpringSeat_07 = GameObject.Find("Valve_SpringSeat_07").transform;
        GQ_WL_Valve_SpringSeat_Position_07 = GameObject.Find("Valve_SpringSeat_Position_07").transform;


        //气门8相关
        GQ_WL_Valve_08 = GameObject.Find("Valve_08").transform;
        GQ_WL_Valve_Spring_08 = GameObject.Find("Valve_Spring_08").transform;
        GQ_WL_Valve_SpringSeat_08 = GameObject.Find("Valve_SpringSeat_08").transform;
        GQ_WL_Valve_SpringSeat_Position_08 = GameObject.Find("Valve_SpringSeat_Position_08").transform;

        // Measured once from valve 8 only, then reused for all eight valves. Every valve is
        // therefore placed at this same vertical gap above its own Position marker. It must run
        // after valve 8 and its marker are found.
        GQ_WL_Valve_offset = GQ_WL_Valve_08.position.y - GQ_WL_Valve_SpringSeat_Position_08.position.y;


        /******************** 粒子特效部分零件查找赋值 *********************/
        //粒子特效04
        GQ_WL_SmokeParticles_04 = GameObject.Find("SmokeParticles_04").GetComponent<ParticleSystem>();
        GQ_WL_GasParticles_04 = GameObject.Find("GasParticles_04").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Gas_04 = GameObject.Find("BurnParticles_Gas_04").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Burn_04 = GameObject.Find("BurnParticles_Burn_04").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Smoke_04 = GameObject.Find("BurnParticles_Smoke_04").GetComponent<ParticleSystem>();

        // Pausing here keeps every system silent until FixedUpdate's phase logic starts the ones
        // it wants.
        GQ_WL_SmokeParticles_04.Pause();
        GQ_WL_GasParticles_04.Pause();
        GQ_WL_BurnParticles_Gas_04.Pause();
        GQ_WL_BurnParticles_Burn_04.Pause();
        GQ_WL_BurnParticles_Smoke_04.Pause();

        //粒子特效03
        GQ_WL_SmokeParticles_03 = GameObject.Find("SmokeParticles_03").GetComponent<ParticleSystem>();
        GQ_WL_GasParticles_03 = GameObject.Find("GasParticles_03").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Gas_03 = GameObject.Find("BurnParticles_Gas_03").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Burn_03 = GameObject.Find("BurnParticles_Burn_03").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Smoke_03 = GameObject.Find("BurnParticles_Smoke_03").GetComponent<ParticleSystem>();

        GQ_WL_SmokeParticles_03.Pause();
        GQ_WL_GasParticles_03.Pause();
        GQ_WL_BurnParticles_Gas_03.Pause();
        GQ_WL_BurnParticles_Burn_03.Pause();
        GQ_WL_BurnParticles_Smoke_03.Pause();

        //粒子特效02
        GQ_WL_SmokeParticles_02 = GameObject.Find("SmokeParticles_02").GetComponent<ParticleSystem>();
        GQ_WL_GasParticles_02 = GameObject.Find("GasParticles_02").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Gas_02 = GameObject.Find("BurnParticles_Gas_02").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Burn_02 = GameObject.Find("BurnParticles_Burn_02").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Smoke_02 = GameObject.Find("BurnParticles_Smoke_02").GetComponent<ParticleSystem>();

        GQ_WL_SmokeParticles_02.Pause();
        GQ_WL_GasParticles_02.Pause();
        GQ_WL_BurnParticles_Gas_02.Pause();
        GQ_WL_BurnParticles_Burn_02.Pause();
        GQ_WL_BurnParticles_Smoke_02.Pause();

        //粒子特效01
        GQ_WL_SmokeParticles_01 = GameObject.Find("SmokeParticles_01").GetComponent<ParticleSystem>();
        GQ_WL_GasParticles_01 = GameObject.Find("GasParticles_01").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Gas_01 = GameObject.Find("BurnParticles_Gas_01").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Burn_01 = GameObject.Find("BurnParticles_Burn_01").GetComponent<ParticleSystem>();
        GQ_WL_BurnParticles_Smoke_01 = GameObject.Find("BurnParticles_Smoke_01").GetComponent<ParticleSystem>();

        GQ_WL_SmokeParticles_01.Pause();
        GQ_WL_GasParticles_01.Pause();
        GQ_WL_BurnParticles_Gas_01.Pause();
        GQ_WL_BurnParticles_Burn_01.Pause();
        GQ_WL_BurnParticles_Smoke_01.Pause();
        // Found last, but FixedUpdate rotates it first on every step.
        GQ_WL_Camshaft = GameObject.Find("Camshaft").transform;

        // With both flags true, the first steps move valves 2, 7, 3 and 6 and run the gas and
        // burn-gas particles.
        isMove_04_01 = true;
        isMove_03_02 = true;

        Burn = false;
        Smoke = false;
    
    }

    void FixedUpdate()
    {
        // At 6 degrees per step, a full turn takes 60 fixed steps; at a 0.02 s step that is 1.2 s.
        GQ_WL_Camshaft.Rotate(Vector3.forward, -6.0f);
        // Runs before the height checks below, so the thresholds see the piston positions from
        // this step.
        BentAxleControl();
        // Turned opposite to the camshaft by the same 6 degrees.
        GQ_WL_Gear_01.Rotate(Vector3.forward, 6.0f);
        // Time.fixedDeltaTime is used because this runs once per physics step; e.g. 0.5 * 0.02
        // adds 0.01 per step.
        offset += 0.5f * Time.fixedDeltaTime;
        // Scrolls the second material's _MainTex vertically only; the x offset stays 0.
        GQ_WL_Track.materials[1].SetTextureOffset("_MainTex", new Vector2(0, offset));
        // Runs before the flag checks, so valves follow the flags left by the previous step.
        VavleControl();

        // Flips on every step in which Axis_04's local y is above -0.014, not only on the first
        // step that crosses it. For example, two consecutive steps at -0.010 flip the flag twice,
        // back to its earlier value.
        if (GQ_WL_Axis_04.localPosition.y > -0.014f)
            isMove_04_01 = !isMove_04_01;

        // Same flip rule for Axis_03, but with a lower bound: any step with local y below -0.4
        // flips isMove_03_02.
        if (GQ_WL_Axis_03.localPosition.y < -0.4f)
            isMove_03_02 = !isMove_03_02;

        // Stops the standalone smoke, starts the gas systems if group 04's gas is idle, and
        // switches every group's burn stage to its Gas system.
        if (isMove_04_01)
        {
            SmokeParticlesEnd();
            GasParticlesStart();
            BurnParticlesStart();
        }

        else if(!isMove_04_01)
        {
            // Band between -0.04 and -0.014: gas is paused and Burn is latched on. It stays
            // latched on later steps outside the band until the lower band sets Smoke instead.
            if (GQ_WL_Axis_04.localPosition.y < -0.014f && GQ_WL_Axis_04.localPosition.y > -0.04f)
            {
                GasParticlesEnd();

                Burn = true;
                Smoke = false;
            }
            else if (!isMove_04_01 && GQ_WL_Axis_04.localPosition.y < -0.4f && GQ_WL_Axis_04.localPosition.y > -0.43f)
            {
                // Band between -0.43 and -0.4 swaps the latch to Smoke. Heights between the two
                // bands change neither flag.
                Burn = false;
                Smoke = true;
            }
        }

        // Runs on every step outside intake; the Burn/Smoke flags choose flame or exhaust smoke.
        if (!isMove_04_01)
        {
            // Burn is checked first, but the two bands always set opposite values, so only one of
            // these branches can apply after either band has been reached.
            if (Burn)
            {
                BurnParticlesBurn();
            }
            else if (Smoke)
            {
                // Play is called again on every step in the Smoke state; both calls target all
                // four groups.
                SmokeParticlesStart();
                BurnParticlesExhaust();
            }
        }
    }



    //曲轴控制
    private void BentAxleControl()
    {
        //曲轴1控制
        GQ_WL_BentAxle_01.Rotate(Vector3.forward, -6.0f);
        // The rod turns +3.6 degrees when the crank's euler z is strictly between 90 and 270 (180
        // itself excluded), and -3.6 otherwise. For example, z = 120 gives +3.6 and z = 300 gives
        // -3.6. The angle is read after this step's 6-degree turn.
        GQ_WL_ConnectingRod_01.Rotate(Vector3.forward, GQ_WL_BentAxle_01.eulerAngles.z < 180f && GQ_WL_BentAxle_01.eulerAngles.z > 90f ||
                                                     GQ_WL_BentAxle_01.eulerAngles.z < 270f && GQ_WL_BentAxle_01.eulerAngles.z > 180f
                                                     ? GQ_WL_ConnectingRod_RotateDeg : -GQ_WL_ConnectingRod_RotateDeg);
        // The rod is rotated first and then moved, so its pivot follows the sphere while keeping
        // the new angle.
        GQ_WL_ConnectingRod_01.position = GQ_WL_Sphere_01_1.position;
        // Only the y coordinate follows the sphere; x and z keep their current values, so the Axis
        // part slides straight up and down.
        GQ_WL_Axis_01.position = new Vector3(GQ_WL_Axis_01.position.x, GQ_WL_Sphere_01_2.position.y, GQ_WL_Axis_01.position.z);

        //曲轴2控制
        GQ_WL_BentAxle_02.Rotate(Vector3.forward, GQ_WL_Axis_RotateDeg);
        // Cranks 02 and 03 turn +6 degrees with the opposite rod sign to cranks 01 and 04, which
        // turn -6 degrees.
        GQ_WL_ConnectingRod_02.Rotate(Vector3.forward, GQ_WL_BentAxle_02.eulerAngles.z < 180f && GQ_WL_BentAxle_02.eulerAngles.z > 90f ||
                                                     GQ_WL_BentAxle_02.eulerAngles.z < 270f && GQ_WL_BentAxle_02.eulerAngles.z > 180f
                                                     ? -GQ_WL_ConnectingRod_RotateDeg : GQ_WL_ConnectingRod_RotateDeg);
        GQ_WL_ConnectingRod_02.position = GQ_WL_Sphere_02_1.position;
        GQ_WL_Axis_02.position = new Vector3(GQ_WL_Axis_02.position.x, GQ_WL_Sphere_02_2.position.y, GQ_WL_Axis_02.position.z);

        //曲轴3控制
        GQ_WL_BentAxle_03.Rotate(Vector3.forward, GQ_WL_Axis_RotateDeg);
        // Same rule as crank 02: -3.6 degrees inside (90, 270) excluding 180, +3.6 degrees
        // otherwise.
        GQ_WL_ConnectingRod_03.Rotate(Vector3.forward, GQ_WL_BentAxle_03.eulerAngles.z < 180f && GQ_WL_BentAxle_03.eulerAngles.z > 90f ||
                                                     GQ_WL_BentAxle_03.eulerAngles.z < 270f && GQ_WL_BentAxle_03.eulerAngles.z > 180f
                                                     ? -GQ_WL_ConnectingRod_RotateDeg : GQ_WL_ConnectingRod_RotateDeg);
        GQ_WL_ConnectingRod_03.position = GQ_WL_Sphere_03_1.position;
        GQ_WL_Axis_03.position = new Vector3(GQ_WL_Axis_03.position.x, GQ_WL_Sphere_03_2.position.y, GQ_WL_Axis_03.position.z);

        //曲轴4控制
        GQ_WL_BentAxle_04.Rotate(Vector3.forward, -GQ_WL_Axis_RotateDeg);
        // Same sign rule as crank 01, since it also turns by -6 degrees.
        GQ_WL_ConnectingRod_04.Rotate(Vector3.forward, GQ_WL_BentAxle_04.eulerAngles.z < 180f && GQ_WL_BentAxle_04.eulerAngles.z > 90f ||
                                                     GQ_WL_BentAxle_04.eulerAngles.z < 270f && GQ_WL_BentAxle_04.eulerAngles.z > 180f
                                                     ? GQ_WL_ConnectingRod_RotateDeg : -GQ_WL_ConnectingRod_RotateDeg);
        GQ_WL_ConnectingRod_04.position = GQ_WL_Sphere_04_1.position;
        // FixedUpdate reads this Axis_04 height for the flag flip and the particle bands, and
        // those comparisons use local y, not the world y written here.
        GQ_WL_Axis_04.position = new Vector3(GQ_WL_Axis_04.position.x, GQ_WL_Sphere_04_2.position.y, GQ_WL_Axis_04.position.z);
    }

    //气门运动控制
    private void VavleControl()
    {

        // Each animated spring's z scale is 1 - PingPong(Time.time / 1.2, 0.5). At Time.time = 0.3
        // this is 0.75, at 0.6 it is 0.5, and at 0.9 it is back to 0.75, so z stays within [0.5,
        // 1] over a 1.2 s cycle of game time rather than following the crank angle. Valves not
        // selected on a step keep their last transforms.
        if (isMove_04_01)
        {
            //气门2控制
            GQ_WL_Valve_Spring_02.localScale = new Vector3(GQ_WL_Valve_Spring_02.localScale.x, GQ_WL_Valve_Spring_02.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            // The seat is snapped to its Position marker rather than moved by an amount, so it
            // cannot drift.
            GQ_WL_Valve_SpringSeat_02.position = GQ_WL_Valve_SpringSeat_Position_02.position;
            // The valve sits at its marker plus the offset measured on valve 8 in Init.
            GQ_WL_Valve_02.position = GQ_WL_Valve_SpringSeat_Position_02.position + new Vector3(0, GQ_WL_Valve_offset, 0);

            //气门7控制
            GQ_WL_Valve_Spring_07.localScale = new Vector3(GQ_WL_Valve_Spring_07.localScale.x, GQ_WL_Valve_Spring_07.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_07.position = GQ_WL_Valve_SpringSeat_Position_07.position;
            GQ_WL_Valve_07.position = GQ_WL_Valve_SpringSeat_Position_07.position + new Vector3(0, GQ_WL_Valve_offset, 0);
        }

        // Valves 3 and 6 use the same three-step update as valves 2 and 7, keyed on the Axis_03
        // flag.
        if (isMove_03_02)
        {
            //气门3控制
            GQ_WL_Valve_Spring_03.localScale = new Vector3(GQ_WL_Valve_Spring_03.localScale.x, GQ_WL_Valve_Spring_03.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_03.position = GQ_WL_Valve_SpringSeat_Position_03.position;
            GQ_WL_Valve_03.position = GQ_WL_Valve_SpringSeat_Position_03.position + new Vector3(0, GQ_WL_Valve_offset, 0);

            //气门6控制
            GQ_WL_Valve_Spring_06.localScale = new Vector3(GQ_WL_Valve_Spring_06.localScale.x, GQ_WL_Valve_Spring_06.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_06.position = GQ_WL_Valve_SpringSeat_Position_06.position;
            GQ_WL_Valve_06.position = GQ_WL_Valve_SpringSeat_Position_06.position + new Vector3(0, GQ_WL_Valve_offset, 0);
        }

        // The complement of the block above: exactly one of the two valve pairs tied to
        // isMove_03_02 moves on each step.
        if (!isMove_03_02)
        { 
            //气门4控制
            GQ_WL_Valve_Spring_04.localScale = new Vector3(GQ_WL_Valve_Spring_04.localScale.x, GQ_WL_Valve_Spring_04.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_04.position = GQ_WL_Valve_SpringSeat_Position_04.position;
            GQ_WL_Valve_04.position = GQ_WL_Valve_SpringSeat_Position_04.position + new Vector3(0, GQ_WL_Valve_offset, 0);

            //气门5控制
            GQ_WL_Valve_Spring_05.localScale = new Vector3(GQ_WL_Valve_Spring_05.localScale.x, GQ_WL_Valve_Spring_05.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_05.position = GQ_WL_Valve_SpringSeat_Position_05.position;
            GQ_WL_Valve_05.position = GQ_WL_Valve_SpringSeat_Position_05.position + new Vector3(0, GQ_WL_Valve_offset, 0);
        }

        // The complement of the first block: valves 1 and 8 move only while valves 2 and 7 do not.
        if (!isMove_04_01)
        {
            //气门1控制
            GQ_WL_Valve_Spring_01.localScale = new Vector3(GQ_WL_Valve_Spring_01.localScale.x, GQ_WL_Valve_Spring_01.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_01.position = GQ_WL_Valve_SpringSeat_Position_01.position;
            GQ_WL_Valve_01.position = GQ_WL_Valve_SpringSeat_Position_01.position + new Vector3(0, GQ_WL_Valve_offset, 0);

            //气门8控制
            GQ_WL_Valve_Spring_08.localScale = new Vector3(GQ_WL_Valve_Spring_08.localScale.x, GQ_WL_Valve_Spring_08.localScale.y, -Mathf.PingPong(Time.time / 1.2f, 0.5f) + 1f);
            GQ_WL_Valve_SpringSeat_08.position = GQ_WL_Valve_SpringSeat_Position_08.position;
            GQ_WL_Valve_08.position = GQ_WL_Valve_SpringSeat_Position_08.position + new Vector3(0, GQ_WL_Valve_offset, 0);
        }
    }

    //气罐内运动开启
    private void GasParticlesStart()
    {
        // Only group 04's state is checked; its isPlaying stands in for all four gas systems, so
        // all four are started together.
        if (!GQ_WL_GasParticles_04.isPlaying)
        {
            GQ_WL_GasParticles_04.Play();
            GQ_WL_GasParticles_03.Play();
            GQ_WL_GasParticles_02.Play();
            GQ_WL_GasParticles_01.Play();
        }
    }

    //气罐内运动关闭
    private void GasParticlesEnd()
    {
        // Mirrors GasParticlesStart: all four are paused only when group 04's gas system is
        // playing.
        if (GQ_WL_GasParticles_04.isPlaying)
        {
            GQ_WL_GasParticles_04.Pause();
            GQ_WL_GasParticles_03.Pause();
            GQ_WL_GasParticles_02.Pause();
            GQ_WL_GasParticles_01.Pause();
        }
    }

    //燃烧阶段粒子运动开启
    private void BurnParticlesStart()
    {
        // Each group plays its Gas stage and clears, then pauses, its Smoke and Burn stages. Clear
        // removes particles already emitted, so the paused stages leave nothing frozen on screen.
        // This is called on every step while isMove_04_01 is true.
        GQ_WL_BurnParticles_Gas_04.Play();
        GQ_WL_BurnParticles_Smoke_04.Clear();
        GQ_WL_BurnParticles_Smoke_04.Pause();
        GQ_WL_BurnParticles_Burn_04.Clear();
        GQ_WL_BurnParticles_Burn_04.Pause();

        GQ_WL_BurnParticles_Gas_03.Play();
        GQ_WL_BurnParticles_Smoke_03.Clear();
        GQ_WL_BurnParticles_Smoke_03.Pause();
        GQ_WL_BurnParticles_Burn_03.Clear();
        GQ_WL_BurnParticles_Burn_03.Pause();

        GQ_WL_BurnParticles_Gas_02.Play();
        GQ_WL_BurnParticles_Smoke_02.Clear();
        GQ_WL_BurnParticles_Smoke_02.Pause();
        GQ_WL_BurnParticles_Burn_02.Clear();
        GQ_WL_BurnParticles_Burn_02.Pause();

        GQ_WL_BurnParticles_Gas_01.Play();
        GQ_WL_BurnParticles_Smoke_01.Clear();
        GQ_WL_BurnParticles_Smoke_01.Pause();
        GQ_WL_BurnParticles_Burn_01.Clear();
        GQ_WL_BurnParticles_Burn_01.Pause();
    }

    private void BurnParticlesBurn()
    {
        // Burn stage: Burn plays, while Smoke and Gas are cleared and paused, using the same
        // pattern in all four groups.
        GQ_WL_BurnParticles_Burn_04.Play();
        GQ_WL_BurnParticles_Smoke_04.Clear();
        GQ_WL_BurnParticles_Smoke_04.Pause();
        GQ_WL_BurnParticles_Gas_04.Clear();
        GQ_WL_BurnParticles_Gas_04.Pause();

        GQ_WL_BurnParticles_Burn_03.Play();
        GQ_WL_BurnParticles_Smoke_03.Clear();
        GQ_WL_BurnParticles_Smoke_03.Pause();
        GQ_WL_BurnParticles_Gas_03.Clear();
        GQ_WL_BurnParticles_Gas_03.Pause();

        GQ_WL_BurnParticles_Burn_02.Play();
        GQ_WL_BurnParticles_Smoke_02.Clear();
        GQ_WL_BurnParticles_Smoke_02.Pause();
        GQ_WL_BurnParticles_Gas_02.Clear();
        GQ_WL_BurnParticles_Gas_02.Pause();

        GQ_WL_BurnParticles_Burn_01.Play();
        GQ_WL_BurnParticles_Smoke_01.Clear();
        GQ_WL_BurnParticles_Smoke_01.Pause();
        GQ_WL_BurnParticles_Gas_01.Clear();
        GQ_WL_BurnParticles_Gas_01.Pause();
    }

    private void BurnParticlesExhaust()
    {
        // Exhaust stage: Smoke plays, while Burn and Gas are cleared and paused. FixedUpdate calls
        // this together with SmokeParticlesStart.
        GQ_WL_BurnParticles_Smoke_04.Play();
        GQ_WL_BurnParticles_Burn_04.Clear();
        GQ_WL_BurnParticles_Burn_04.Pause();
        GQ_WL_BurnParticles_Gas_04.Clear();
        GQ_WL_BurnParticles_Gas_04.Pause();

        GQ_WL_BurnParticles_Smoke_03.Play();
        GQ_WL_BurnParticles_Burn_03.Clear();
        GQ_WL_BurnParticles_Burn_03.Pause();
        GQ_WL_BurnParticles_Gas_03.Clear();
        GQ_WL_BurnParticles_Gas_03.Pause();

        GQ_WL_BurnParticles_Smoke_02.Play();
        GQ_WL_BurnParticles_Burn_02.Clear();
        GQ_WL_BurnParticles_Burn_02.Pause();
        GQ_WL_BurnParticles_Gas_02.Clear();
        GQ_WL_BurnParticles_Gas_02.Pause();

        GQ_WL_BurnParticles_Smoke_01.Play();
        GQ_WL_BurnParticles_Burn_01.Clear();
        GQ_WL_BurnParticles_Burn_01.Pause();
        GQ_WL_BurnParticles_Gas_01.Clear();
        GQ_WL_BurnParticles_Gas_01.Pause();
    }

    //排气阶段粒子运动开启
    private void SmokeParticlesStart()
    {
        // Starts the four standalone smoke systems, which are separate from the burn-stage Smoke
        // systems above.
        GQ_WL_SmokeParticles_04.Play();
        GQ_WL_SmokeParticles_03.Play();
        GQ_WL_SmokeParticles_02.Play();
        GQ_WL_SmokeParticles_01.Play();
    }

    private void SmokeParticlesEnd()
    {
        // Pauses without Clear, so smoke particles already emitted stay where they are until the
        // systems play again.
        GQ_WL_SmokeParticles_04.Pause();
        GQ_WL_SmokeParticles_03.Pause();
        GQ_WL_SmokeParticles_02.Pause();
        GQ_WL_SmokeParticles_01.Pause();
    }
}
