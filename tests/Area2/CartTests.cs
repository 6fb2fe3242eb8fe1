/*
 * A track holds two carts, a wall at x 4 and a spring at x -2. After the first cart is pushed, the
 * test follows the speed labels and positions through the first collision, the wall bounce, the
 * second collision and the spring bounce, then stops both carts. Cart gives each cart a kinematic
 * 1 × 0.3 × 0.35 collider, a spring animator, a speed label and the cart component. Speed, X and
 * Sprung read the label, the local x and whether a spring animator is in its TanHuang state.
 */
using UnityEngine;
using Xunit;

public class Area2CartTests : Area2Test
{
    GameObject Cart(Transform track, string name, float x)
    {
        var car = Go(name, track);
        car.transform.localPosition = new Vector3(x, 0, 0);
        Add<BoxCollider>(car).size = new Vector3(1, 0.3f, 0.35f);
        Add<Rigidbody>(car).isKinematic = true;
        Add<Animator>(Go("TanHuang", car.transform));
        Add<TextMesh>(At(car, "Cube/SuduText"));
        Add<DongLiangShouHengCarAI>(car);
        return car;
    }

    static string Speed(GameObject car) { return car.transform.Find("Cube/SuduText").GetComponent<TextMesh>().text; }
    static float X(GameObject car) { return car.transform.localPosition.x; }
    static bool Sprung(GameObject g) { return g.transform.Find("TanHuang").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("TanHuang"); }

    [Fact]
    public void A2_11_CartsExchangeMomentumBounceOffBothEndsAndStop()
    {
        var track = Go("DongLiangShouHeng").transform;
        var che1 = Cart(track, "Che1", 0);
        var che2 = Cart(track, "Che2", 1.5f);
        var wall = Go("CubQian", track);
        wall.transform.localPosition = new Vector3(4, 0, 0);
        Add<BoxCollider>(wall);
        var spring = Go("TangHuang", track);
        spring.transform.localPosition = new Vector3(-2, 0, 0);
        Add<BoxCollider>(spring);
        Add<Animator>(Go("TanHuang", spring.transform));
        Add<DongLiangShouHengDiTanHuang>(spring);
        StandInEngine.Step();

        // The push is 0.5 / 50 = 0.01. Half a second later the first cart's label reads 1.00m/s,
        // and the second cart has not moved.
        che1.GetComponent<DongLiangShouHengCarAI>().AddFourceToCar(0.5f / 50);
        StandInEngine.Run(0.5f);
        Assert.Equal("1.00m/s", Speed(che1));
        Near(0.25f, X(che1), 0.02f);
        Assert.Equal(1.5f, X(che2));
        RunUntil(() => Sprung(che1), 1, "first hit");
        Assert.False(Sprung(che2));
        // After the hit, the first cart rests about 0.75 past its x of 0.5 with its collider
        // shortened in x from 1 to 0.8, and the second cart carries the 1.00m/s.
        StandInEngine.Run(4.4f);
        Near(0.5f + 0.75f, X(che1), 0.02f);
        Assert.Equal("0.00m/s", Speed(che1));
        Assert.Equal(new Vector3(0.8f, 0.3f, 0.35f), che1.GetComponent<BoxCollider>().size);
        Assert.True(X(che2) > 1.5f + 0.75f);
        Assert.Equal("1.00m/s", Speed(che2));

        // At the wall the second cart reverses; its label reads 0.50m/s 0.1 s later and 1.00m/s
        // after another 0.6 s.
        RunUntil(() => Sprung(che2), 3, "wall");
        float atWall = X(che2);
        StandInEngine.Run(0.1f);
        Assert.True(X(che2) < atWall);
        Assert.Equal("0.50m/s", Speed(che2));
        StandInEngine.Run(0.6f);
        Assert.Equal("1.00m/s", Speed(che2));

        float che1Before = X(che1);
        // After the second hit the speeds swap back, and the first cart travels more than 0.75
        // back toward the spring.
        RunUntil(() => X(che1) < che1Before, 3, "second hit");
        StandInEngine.Run(5);
        Assert.Equal("1.00m/s", Speed(che1));
        Assert.Equal("0.00m/s", Speed(che2));
        Assert.True(X(che1) < che1Before - 0.75f);

        // The end spring sends the first cart back, so its x grows again.
        RunUntil(() => Sprung(spring), 3, "end spring");
        float atSpring = X(che1);
        StandInEngine.Run(0.2f);
        Assert.True(X(che1) > atSpring);

        // SetCarStop clears the shared force that GetForce reads, and half a second later both
        // carts are at their start positions 0 and 1.5.
        foreach (var car in new[] { che1, che2 }) car.GetComponent<DongLiangShouHengCarAI>().SetCarStop();
        Assert.Equal(0, DongLiangShouHengCarAI.GetForce());
        StandInEngine.Run(0.5f);
        Assert.Equal(0, X(che1));
        Assert.Equal(1.5f, X(che2));
        Assert.Equal("0.00m/s", Speed(che1));
    }
}
