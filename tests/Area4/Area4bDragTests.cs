/*
 * Tests two drag-and-drop lesson components in a scene whose camera a camera manager drives: a
 * weight that hangs under a hook when dropped near it, and a part that snaps onto a target only
 * within range. Each test calls CameraHub first, so cam exists for DragTo. Each test then uses
 * TurnWhile to check that the camera does not turn while the pointer is held on the dragged object
 * but turns once it is released.
 */
using UnityEngine;
using Xunit;

public class Area4bDragTests : Area4bScene
{
    /// <summary>
    /// Set by CameraHub and used by DragTo for world-to-screen conversion, so CameraHub must run
    /// before any drag.
    /// </summary>
    Camera cam;

    // the lesson hub with its camera manager (rig CameraFinger, camera 10 units back)
    void CameraHub()
    {
        var manager = Go("CameraManager");
        var camera = At(manager, "CameraFinger/Main Camera");
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        cam = camera.AddComponent<Camera>();
        var hub = Add<WxlManagerCtrl>(Go("GameLoop", null, false));
        // The flag is assigned before the object is activated, so start-up code that runs on
        // activation already sees it.
        hub.useCameraManager = true;
        hub.gameObject.SetActive(true);
        StandInEngine.Run(1);
    }

    void DragTo(GameObject g, Vector3 world)
    {
        // The press starts at the object's own screen point, and the drag is the screen offset to
        // the goal point; the Vector2 cast drops the depth part of that difference.
        var from = cam.WorldToScreenPoint(g.transform.position);
        StandInEngine.SetMousePosition(from);
        StandInEngine.Drag(g, (Vector2)(cam.WorldToScreenPoint(world) - from), 5);
    }

    // the camera turns with a held key only while the camera manager may act
    float TurnWhile(System.Action press)
    {
        // Measures the yaw change over exactly one Step while D is held during the press or
        // release; D is released before returning, so later steps are not affected.
        float yaw = WxlCameraManager.m_LeftRightTemp;
        StandInEngine.SetKey(KeyCode.D, true);
        press();
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.D, false);
        return WxlCameraManager.m_LeftRightTemp - yaw;
    }

    [Fact]
    public void A4_27_WeightSnapsOntoTheHookAndGoesBackWhenPulledOff()
    {
        CameraHub();
        var hook = Go("GouZi");
        hook.transform.position = new Vector3(2, 1, 0);
        var end = Go("End", hook.transform);
        end.transform.localPosition = new Vector3(0, -1, 0);
        var box = Go("FaMaBox");
        var weight = Go("FaMa50", box.transform, false);
        weight.transform.position = new Vector3(-2, 0, 0);
        weight.AddComponent<BoxCollider>();
        var fama = Add<WlsyFaMa>(weight);
        fama.zhiLiang = 50;
        weight.SetActive(true);
        int downs = 0, ups = 0;
        fama.SetEndPosition(end);
        fama.SetUpDown(() => downs++, () => ups++);
        StandInEngine.Step();
        Assert.Equal(50, fama.GetWeightQuality());

        // The drop point is about 0.71 units from End, close enough to hang. The down callback
        // fires at once, while reparenting onto the hook and moving to End's local offset finish
        // within the next 0.2 s.
        DragTo(weight, new Vector3(2.5f, 0.5f, 0));
        Assert.Equal(1, downs);
        StandInEngine.Run(0.2f);
        Assert.Same(hook.transform, weight.transform.parent);
        Assert.Equal(new Vector3(0, -1, 0), weight.transform.localPosition);
        // Dropping an already hung weight near End again must not fire the down callback a second
        // time.
        DragTo(weight, new Vector3(2.2f, 0, 0));
        StandInEngine.Run(0.2f);
        Assert.Equal(1, downs);
        Assert.Equal(0, ups);

        // A drop about 3.6 units from End fires the up callback and puts the weight back under its
        // box at its start point.
        DragTo(weight, new Vector3(0, 3, 0));
        Assert.Equal(1, ups);
        Assert.Same(box.transform, weight.transform.parent);
        Assert.True(Vector3.Distance(new Vector3(-2, 0, 0), weight.transform.position) < 0.001f);

        Assert.Equal(0, TurnWhile(() => StandInEngine.PointerDown(weight)));
        Assert.Equal(2, TurnWhile(() => StandInEngine.PointerUp(weight)));
        Assert.Equal(1, ups);
        NoErrors();
    }

    [Fact]
    public void A4_28_ObjectSnapsToTheTargetOnlyWithinRangeAndHomes()
    {
        CameraHub();
        var target = Go("Target");
        target.transform.position = new Vector3(2, 0, 0);
        target.transform.rotation = Quaternion.Euler(0, 0, 45);
        var obj = Go("Part");
        obj.transform.position = new Vector3(-2, 0, 0);
        obj.AddComponent<BoxCollider>();
        var move = Add<WxlMoveObj>(obj);
        move.targetPosition = target;
        string pressed = null, released = null;
        move.SetUpToDo(g => pressed = g.name);
        move.SetDownToDo(g => released = g.name);
        StandInEngine.Step();

        // The two drops bracket the snap range: 1.1 units above the target the part stays where it
        // was dropped, and 0.8 units above it snaps to the target's position and rotation.
        DragTo(obj, new Vector3(2, 1.1f, 0));
        Assert.True(Vector3.Distance(new Vector3(2, 1.1f, 0), obj.transform.position) < 0.001f);
        DragTo(obj, new Vector3(2, 0.8f, 0));
        Assert.Equal(new Vector3(2, 0, 0), obj.transform.position);
        Assert.Equal(target.transform.rotation, obj.transform.rotation);

        // Homing restores the start pose, including the identity rotation, not just the position.
        move.Homing();
        Assert.Equal(new Vector3(-2, 0, 0), obj.transform.position);
        Assert.Equal(Quaternion.identity, obj.transform.rotation);

        pressed = released = null;
        // The callback given to SetUpToDo is expected on pointer down and the one given to
        // SetDownToDo on pointer up.
        Assert.Equal(0, TurnWhile(() => StandInEngine.PointerDown(obj)));
        Assert.Equal("Part", pressed);
        Assert.Null(released);
        Assert.Equal(2, TurnWhile(() => StandInEngine.PointerUp(obj)));
        Assert.Equal("Part", released);
        NoErrors();
    }
}
