/*
 * Builds the named parts that each motion controller works on, adds the controller, runs
 * StandInEngine time and compares transforms, texture offsets, particle states and animator values
 * with numbers worked out by hand. Parts are created before the controller component so that they
 * exist whenever the controller looks for them. The tests treat successive Run times as adding up,
 * so later checks use the total time so far. Named places a part at a world position, optionally
 * under a parent, and every test ends with NoExceptions.
 */
using UnityEngine;
using Xunit;

public class Area3MotionTests : Area3Test
{
    static Transform Named(string name, Vector3 position, Transform parent = null)
    {
        var t = Go(name, parent).transform;
        t.position = position;
        return t;
    }

    static ParticleSystem Fx(string name) { return GameObject.Find(name).GetComponent<ParticleSystem>(); }
    /// <summary>
    /// Names use a single digit after "0", so springs run from Valve_Spring_01 to Valve_Spring_08.
    /// </summary>
    static float SpringZ(int n) { return GameObject.Find("Valve_Spring_0" + n).transform.localScale.z; }

    [Fact]
    public void A3_11_EngineTurnsCranksScrollsTheBeltAndSwitchesPhases()
    {
        for (int n = 1; n <= 4; n++)
        {
            // crank n's pin sits 0.24 from its axle; piston 4's pin starts 30 degrees ahead of the top
            var axle = Named("BentAxle_0" + n, new Vector3(n, -0.253f, 0));
            // Crank 4's pin is 0.24 · sin 30° = 0.12 to the left and 0.24 · cos 30° ≈ 0.2078461
            // up, so all four pins lie 0.24 from their axles.
            var pin = n == 4 ? new Vector3(-0.12f, 0.2078461f, 0) : new Vector3(0, 0.24f, 0);
            // Both spheres start on the pin and are parented to the axle, so they turn with it.
            Named("Sphere_0" + n + "_1", axle.position + pin, axle);
            Named("Sphere_0" + n + "_2", axle.position + pin, axle);
            Named("Axis_0" + n, new Vector3(n, 0, 0));
            Named("ConnectingRod_0" + n, Vector3.zero);
            // Five particle systems per cylinder, named with the cylinder digit that Fx uses to
            // find them.
            foreach (var fx in new[] { "SmokeParticles_0", "GasParticles_0", "BurnParticles_Gas_0", "BurnParticles_Burn_0", "BurnParticles_Smoke_0" })
                Go(fx + n).AddComponent<ParticleSystem>();
        }
        for (int n = 1; n <= 8; n++)
        {
            Named("Valve_0" + n, new Vector3(n, 1, 0));
            Go("Valve_Spring_0" + n);
            Go("Valve_SpringSeat_0" + n);
            Named("Valve_SpringSeat_Position_0" + n, new Vector3(n, 0.5f, 0));
        }
        Go("Gear_01");
        Go("Camshaft");
        var track = Go("Track").AddComponent<MeshRenderer>();
        // Slot 1 holds the belt material whose texture offset is checked below.
        track.sharedMaterials = new[] { Mat("Track"), Mat("Belt") };
        Go("Engine").AddComponent<EngineController>();

        // At 0.08 seconds GasParticles_04 and BurnParticles_Gas_02 are expected to play, while
        // SmokeParticles_01 and BurnParticles_Burn_03 are not.
        StandInEngine.Run(0.08f);
        Assert.True(Fx("GasParticles_04").isPlaying && Fx("BurnParticles_Gas_02").isPlaying);
        Assert.False(Fx("SmokeParticles_01").isPlaying || Fx("BurnParticles_Burn_03").isPlaying);

        StandInEngine.Run(0.2f);
        // At 0.28 seconds in total BentAxle_01 and Camshaft read 276 = 360 − 84, while BentAxle_02
        // and Gear_01 read 84, so the pairs are expected at −84° and +84°.
        Assert.Equal(276f, GameObject.Find("BentAxle_01").transform.eulerAngles.z, 3);
        Assert.Equal(84f, GameObject.Find("BentAxle_02").transform.eulerAngles.z, 3);
        Assert.Equal(84f, GameObject.Find("Gear_01").transform.eulerAngles.z, 3);
        Assert.Equal(276f, GameObject.Find("Camshaft").transform.eulerAngles.z, 3);
        // The rods mirror each other as well: 309.6 is 360 − 50.4.
        Assert.Equal(309.6f, GameObject.Find("ConnectingRod_01").transform.eulerAngles.z, 3);
        Assert.Equal(50.4f, GameObject.Find("ConnectingRod_02").transform.eulerAngles.z, 3);
        Near(GameObject.Find("Sphere_01_1").transform.position, GameObject.Find("ConnectingRod_01").transform.position);
        // Axis_02 is expected at the height of a 0.24 pin above axle height -0.253 after an 84°
        // turn: -0.253 + 0.24 · cos 84° ≈ -0.228.
        Assert.Equal(-0.253f + 0.24f * Mathf.Cos(84f * Mathf.Deg2Rad), GameObject.Find("Axis_02").transform.position.y, 4);
        // 0.14 is half of the 0.28 seconds run so far.
        Assert.Equal(0.14f, track.sharedMaterials[1].GetTextureOffset("_MainTex").y, 4);
        // Spring scale is expected as 1 minus a travel divided by 1.2: 0.28 for springs 1, 3 and
        // 8, 0.1 for spring 2 and none for spring 4.
        Assert.Equal(1f - 0.28f / 1.2f, SpringZ(1), 3);
        Assert.Equal(1f - 0.28f / 1.2f, SpringZ(8), 3);
        Assert.Equal(1f - 0.28f / 1.2f, SpringZ(3), 3);
        Assert.Equal(1f - 0.1f / 1.2f, SpringZ(2), 3);
        Assert.Equal(1f, SpringZ(4));
        Near(new Vector3(1, 1, 0), GameObject.Find("Valve_01").transform.position);
        Assert.True(Fx("BurnParticles_Burn_04").isPlaying);
        Assert.False(Fx("GasParticles_04").isPlaying || Fx("BurnParticles_Gas_02").isPlaying || Fx("SmokeParticles_01").isPlaying);
        // At 0.54 seconds in total the smoke effects are expected to play and the cylinder 4 flame
        // to have stopped.
        StandInEngine.Run(0.26f);
        Assert.True(Fx("SmokeParticles_01").isPlaying && Fx("BurnParticles_Smoke_04").isPlaying);
        Assert.False(Fx("BurnParticles_Burn_04").isPlaying);
        NoExceptions();
    }

    [Fact]
    public void A3_12_HeatEngineSwingsPistonValveAndDoorAndTurnsThePump()
    {
        var piston = Go("Piston").transform;
        var valve = Go("AirCylinder_Vavle").transform;
        var pump = Go("SectorAnnularityParts").transform;
        var door = Go("Door").transform;
        Go("Engine").AddComponent<HeatEngine>();
        StandInEngine.Run(0.6f);
        // After 0.6 seconds the valve is expected at half the piston's travel, -0.15 against -0.3.
        Assert.Equal(-0.3f, piston.localPosition.x, 3);
        Assert.Equal(-0.15f, valve.localPosition.z, 3);
        Assert.Equal(-3.36f, door.localPosition.y, 3);
        // The pump's -900° about x is two and a half turns; both sides are Euler angles read from
        // a quaternion, so both are in the same wrapped 0 to 360 form.
        Near(Quaternion.AngleAxis(-900f, Vector3.right).eulerAngles, pump.localEulerAngles);
        NoExceptions();
    }

    [Fact]
    public void A3_13_DraggingTheHandShortensTheRopeAndSpeedsTheBall()
    {
        // The scene names are registered with empty setup actions; loadanalyze below is expected
        // to make "analyze" the active scene.
        foreach (var scene in new[] { "anim0102", "analyze", "show", "apply" }) StandInEngine.RegisterScene(scene, () => { });
        var arrow = Go("Arrow");
        var concept = Go("Concept");
        var trail = Go("TrailImage").AddComponent<UnityEngine.UI.Image>();
        var rig = Go("Rig");
        var middle = Go("ShengZiMiddle", rig.transform).transform;
        var ball = Go("Ball", rig.transform).transform;
        ball.localPosition = new Vector3(-5, 0, 0);
        var mytrail = Go("Trail", rig.transform);
        var hand = Go("Hand", rig.transform);
        hand.transform.localPosition = new Vector3(0, -30, 0);
        var rope = Go("ShengZi").transform;
        var ctl = Wired<GameMain_GameControl>(Go("GameControl"), c =>
        {
            c.gameObject.AddComponent<AudioSource>();
            // The legacy clip is added under the name that playanim0101 is expected to play.
            c.gameObject.AddComponent<Animation>().AddClip(new AnimationClip { legacy = true }, "jiaodongliangshouheng");
            c.zhishijiantou = arrow; c.concept = concept.transform; c.trail = trail;
            c.speed = 4; c.maxspeed = 0.1f; c.ball = ball; c.cirtf = middle; c.shengzimiddle = middle;
            c.shengzi = rope; c.bendshengzi = Go("Bend").transform; c.hand = hand; c.mytrail = mytrail;
        });
        Assert.False(concept.activeSelf);
        StandInEngine.Step();
        Assert.False(trail.enabled);
        // Before any touch the rope's z scale of 30 matches the hand's starting y of -30.
        Assert.Equal(30f, rope.localScale.z);

        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, 2.5f) });
        StandInEngine.Step();
        StandInEngine.SetTouches();
        // Dragging 2.5 up moves the hand from -30 to -27.5; the rope grows and ShengZiMiddle
        // shrinks by 2.5 × 70/30 = 70/12 ≈ 5.83, the ball halves its distance from -5 to -2.5, and
        // the trail sits mirrored at +2.5.
        Assert.Equal(-27.5f, hand.transform.localPosition.y, 4);
        Assert.Equal(30f + 70f / 12f, rope.localScale.z, 3);
        Assert.Equal(70f - 70f / 12f, middle.localScale.z, 3);
        Near(new Vector3(-2.5f, 0, 0), ball.localPosition);
        Near(new Vector3(2.5f, 0, 0), mytrail.transform.localPosition);
        StandInEngine.Step();
        // Speed doubles from 4 to 8 as the ball's distance halves, keeping speed × distance at 4 ×
        // 5 = 8 × 2.5 = 20.
        Assert.Equal(8f, ctl.speed, 3);
        float turned = trail.transform.localEulerAngles.z;
        StandInEngine.Step();
        // The trail image then turns by the new speed, 8 degrees, in one step.
        Assert.Equal(turned + 8f, trail.transform.localEulerAngles.z, 2);

        // With the hand placed at -21, an upward drag of 1 leaves it there, while a downward drag
        // of 1 still moves it to -22.
        hand.transform.localPosition = new Vector3(0, -21, 0);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, 1) });
        StandInEngine.Step();
        Assert.Equal(-21f, hand.transform.localPosition.y, 4);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, -1) });
        StandInEngine.Step();
        StandInEngine.SetTouches();
        Assert.Equal(-22f, hand.transform.localPosition.y, 4);

        ctl.playanim0101();
        Assert.True(trail.enabled);
        Assert.True(ctl.GetComponent<Animation>().IsPlaying("jiaodongliangshouheng"));
        // setconcepttrue toggles: the first call shows the concept and hides the arrow and the
        // controller's object, the second reverses all three.
        ctl.setconcepttrue();
        Assert.True(concept.activeSelf);
        Assert.False(arrow.activeSelf || ctl.gameObject.activeSelf);
        ctl.setconcepttrue();
        Assert.False(concept.activeSelf);
        Assert.True(arrow.activeSelf && ctl.gameObject.activeSelf);
        Time.timeScale = 0;
        ctl.timeScale();
        Assert.Equal(1f, Time.timeScale);
        ctl.loadanalyze();
        Assert.Equal("analyze", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        NoExceptions();
    }

    [Fact]
    public void A3_14_PhotoelectricTimelineRaisesEachLayerOnce()
    {
        foreach (var n in new[] { "Switch_K1", "Switch_K2", "Slider", "Voltmeter_Pointer", "Amperemeter_Pointer" }) Go(n);
        var ani = Go("Circuit").AddComponent<Animator>();
        ani.gameObject.AddComponent<PhotoelectricEffect>();
        // The K1 flag is expected to switch between 0.98 and 1.04 seconds, with layer 1 at full
        // weight once it has.
        StandInEngine.Run(0.98f);
        Assert.False(ani.GetBool("K1_Current_IsPlay"));
        StandInEngine.Run(0.06f);
        Assert.True(ani.GetBool("K1_Current_IsPlay"));
        Assert.Equal(1f, ani.GetLayerWeight(1));
        // Totals: 7.14 seconds for the K2 flags and layer 3, 15.24 for layers 4 and 5 with layer 3
        // back at 0, and 23.24 for layer 6 and the cut-off flag, when layers 3 and 5 are both 0.
        StandInEngine.Run(6.1f);
        Assert.True(ani.GetBool("K2_CloseUp_Controller_IsPlay") && ani.GetBool("K2_CloseUp_Current_IsPlay"));
        Assert.Equal(1f, ani.GetLayerWeight(3));
        StandInEngine.Run(8.1f);
        Assert.Equal(0f, ani.GetLayerWeight(3));
        Assert.Equal(1f, ani.GetLayerWeight(4));
        Assert.Equal(1f, ani.GetLayerWeight(5));
        StandInEngine.Run(8f);
        Assert.Equal(0f, ani.GetLayerWeight(3));
        Assert.Equal(0f, ani.GetLayerWeight(5));
        Assert.Equal(1f, ani.GetLayerWeight(6));
        Assert.True(ani.GetBool("Cut-off_Votagle_IsPlay"));

        var demo = Go("Demonstrator").AddComponent<Animator>();
        demo.gameObject.AddComponent<PhotoelectricEffectDemonstrator>();
        StandInEngine.Step();
        // Messages are sent by method name; both light flags are then expected set, with layers 1
        // and 2 at full weight.
        demo.SendMessage("Ultraviolet_Light_On");
        demo.SendMessage("White_Light_On");
        Assert.True(demo.GetBool("Ultraviolet_Light_IsOn") && demo.GetBool("White_Light_IsOn"));
        Assert.Equal(1f, demo.GetLayerWeight(1));
        Assert.Equal(1f, demo.GetLayerWeight(2));
        NoExceptions();
    }

    [Fact]
    public void A3_15_SieveAxisSpinsAndMoleculesPlayAndPause()
    {
        var axis = Go("Axis").transform;
        Go("EmissionMouth");
        Go("Sieve").AddComponent<MolecularSieveController>();
        var mol = Go("Molecular").AddComponent<Molecular>();
        mol.parts = new[] { Go("P1").AddComponent<ParticleSystem>(), Go("P2").AddComponent<ParticleSystem>() };
        // Both systems are stopped first, so isPlaying afterwards shows that PlayParticle started
        // them.
        mol.parts[0].Stop();
        mol.parts[1].Stop();
        StandInEngine.Run(0.1f);
        // The axis is expected at z 285 after 0.1 seconds.
        Near(new Vector3(0, 0, 285), axis.localEulerAngles);
        mol.PlayParticle();
        Assert.True(mol.parts[0].isPlaying && mol.parts[1].isPlaying);
        mol.PauseParticle();
        Assert.True(mol.parts[0].isPaused && mol.parts[1].isPaused);
        NoExceptions();
    }
}
