/*
 * Tests the touch and mouse gesture components against a camera ten units back on z. One-finger
 * drags move the object under the pointer, subject to that component's layer mask, while a move
 * component follows any drag. Two-finger twists and pinches rotate, scale and orbit objects and
 * zoom an orthographic size that is held to a range.
 */
using UnityEngine;
using Xunit;

public class Area4bLeanTests : Area4bScene
{
    static Camera MainCamera()
    {
        var cam = Go("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        return cam.AddComponent<Camera>();
    }

    static GameObject Cube(string name, Vector3 position)
    {
        var g = Go(name);
        g.transform.position = position;
        g.AddComponent<BoxCollider>();
        return g;
    }

    static Touch T(int id, Vector2 position, TouchPhase phase)
    {
        return new Touch { fingerId = id, position = position, phase = phase };
    }

    static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.001f; }

    [Fact]
    public void A4_23_DragMovesOnlyTheObjectUnderTheFingerAndMoveFollowsAnyDrag()
    {
        var cam = MainCamera();
        var a = Add<SimpleDrag>(Cube("A", Vector3.zero));
        var b = Add<SimpleDrag>(Cube("B", new Vector3(3, 0, 0)));
        b.gameObject.layer = 8;
        // The mask excludes layer 8, which is B's own layer, so B's raycast can never hit B and
        // dragging on B must leave it in place.
        b.LayerMask = ~(1 << 8);
        var free = Add<SimpleMove>(Go("Free"));
        StandInEngine.Step();

        var onA = cam.WorldToScreenPoint(Vector3.zero);
        StandInEngine.SetMousePosition(onA);
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMousePosition(onA + new Vector3(50, 0, 0));
        StandInEngine.Step();
        // WorldToScreenPoint returns the depth from the camera (10) as z, and adding a purely
        // horizontal offset keeps it, so this is the world point on the z = 0 plane under the
        // moved mouse.
        var moved = cam.ScreenToWorldPoint(onA + new Vector3(50, 0, 0));
        Assert.True(Near(moved, a.transform.position));
        Assert.True(Near(moved, free.transform.position));
        Assert.True(Near(new Vector3(3, 0, 0), b.transform.position));
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Step();
        // With the button released, moving the mouse back must leave both A and Free where the
        // drag left them.
        StandInEngine.SetMousePosition(onA);
        StandInEngine.Step();
        Assert.True(Near(moved, a.transform.position));
        Assert.True(Near(moved, free.transform.position));

        var onB = cam.WorldToScreenPoint(b.transform.position);
        StandInEngine.SetMousePosition(onB);
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMousePosition(onB + new Vector3(0, 50, 0));
        StandInEngine.Step();
        Assert.True(Near(new Vector3(3, 0, 0), b.transform.position));
        Assert.True(Near(moved, a.transform.position));
        // Free still follows this drag even though no drag component moved, so its y leaves the
        // plane height of the first drag.
        Assert.NotEqual(moved.y, free.transform.position.y);
        NoErrors();
    }

    [Fact]
    public void A4_23_TwistAndPinchTurnScaleAndZoom()
    {
        var cam = MainCamera();
        cam.orthographicSize = 40;
        var turn = Add<SimpleRotateScale>(Go("Turn"));
        turn.transform.position = new Vector3(-2, 0, 0);
        var relative = Add<SimpleRotateScaleRelative>(Go("Relative"));
        relative.transform.position = new Vector3(2, 0, 0);
        Add<SimpleOrthographicZoom>(Go("Zoom"));
        Vector2 c = cam.WorldToScreenPoint(Vector3.zero);
        StandInEngine.SetTouches(T(0, c + new Vector2(-100, 0), TouchPhase.Began), T(1, c + new Vector2(100, 0), TouchPhase.Began));
        StandInEngine.Step();
        // The fingers start 200 px apart horizontally and end 400 px apart vertically: the spread
        // doubles and the line between them turns 90° counter-clockwise on screen.
        StandInEngine.SetTouches(T(0, c + new Vector2(0, -200), TouchPhase.Moved), T(1, c + new Vector2(0, 200), TouchPhase.Moved));
        StandInEngine.Step();

        Assert.True(Quaternion.Angle(Quaternion.AngleAxis(90, Vector3.forward), turn.transform.rotation) < 0.01f);
        Assert.True(Near(new Vector3(2, 2, 2), turn.transform.localScale));
        Assert.True(Near(new Vector3(-2, 0, 0), turn.transform.position));
        // Relative turns and scales about the fingers' midpoint: (2,0,0) rotated 90° gives
        // (0,2,0), and scaled by 2 gives (0,4,0). Turn keeps its own position.
        Assert.True(Near(new Vector3(0, 4, 0), relative.transform.position));
        Assert.True(Quaternion.Angle(Quaternion.AngleAxis(90, Vector3.forward), relative.transform.rotation) < 0.01f);
        Assert.Equal(20, cam.orthographicSize, 3);

        // Spreading from 400 to 1600 px would give 20 / 4 = 5, and pinching back to 200 px would
        // give 10 × 8 = 80, so the expected 10 and 60 are the ends of the zoom range.
        StandInEngine.SetTouches(T(0, c + new Vector2(0, -800), TouchPhase.Moved), T(1, c + new Vector2(0, 800), TouchPhase.Moved));
        StandInEngine.Step();
        Assert.Equal(10, cam.orthographicSize);
        StandInEngine.SetTouches(T(0, c + new Vector2(0, -100), TouchPhase.Moved), T(1, c + new Vector2(0, 100), TouchPhase.Moved));
        StandInEngine.Step();
        Assert.Equal(60, cam.orthographicSize);
        NoErrors();
    }
}
