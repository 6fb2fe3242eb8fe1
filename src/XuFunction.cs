/*
 * Declares an abstract base with four abstract actions, and a static shake detector that vibrates
 * the device and calls back when the X acceleration jumps up between two calls.
 */
using UnityEngine;

public abstract class XuFunction {

    //对某个事件进行委托
    public abstract void YanShiDo();//延时做某事

    public abstract void GaiNianDo();//概念反转实验

    public abstract void FenXiDo();//概念分析

    public abstract void YingYongDo();//概念应用
}
public class YaoYiYaoFunction
{
    private static float newAcceX;
    private static float oldAcceX;
    private static float deltaAcceX;
    private static float maxAcceX;
    private static float minAcceX;

    private static float newAcceY;
    private static float oldAcceY;
    private static float deltaAcceY;
    private static float maxAcceY;
    private static float minAcceY;

    private static float newAcceZ;
    private static float oldAcceZ;
    private static float deltaAcceZ;
    private static float maxAcceZ;
    private static float minAcceZ;

    /// <summary>
    /// 摇一摇参考值
    /// </summary>
    public static float shakeThreshold = 1f;

    public delegate void YaoYiYaoAfterDo();

    /// <summary>
    /// 摇一摇功能的封装
    /// </summary>
    /// <param name="YaoYiYaoAfterDoEvent">委托函数</param>
    public static void YaoYiYao(YaoYiYaoAfterDo YaoYiYaoAfterDoEvent)
    {
        // Must be called once per frame from a single place, since all readings are static and
        // each call compares against the previous call's values.
        newAcceX = Input.acceleration.x;
        newAcceY = Input.acceleration.y;
        newAcceZ = Input.acceleration.z;
        if (Time.frameCount == 1)
        {
            maxAcceX = newAcceX;
            maxAcceY = newAcceY;
            maxAcceZ = newAcceZ;
            minAcceX = newAcceX;
            minAcceY = newAcceY;
            minAcceZ = newAcceZ;
        }

        // The first call compares against zero, so the delta equals the current reading.
        deltaAcceX = newAcceX - oldAcceX;
        deltaAcceY = newAcceY - oldAcceY;
        deltaAcceZ = newAcceZ - oldAcceZ;
        oldAcceX = newAcceX;
        oldAcceY = newAcceY;
        oldAcceZ = newAcceZ;
        // Only a rising X change triggers: going from -0.2 to 0.9 is a change of 1.1 and fires
        // with the default threshold of 1, while the swing back does not; there is no cooldown,
        // and a null callback throws after the vibration.
        if (deltaAcceX > shakeThreshold)
        {
            Handheld.Vibrate();
            YaoYiYaoAfterDoEvent();
        }
    }
   
}
