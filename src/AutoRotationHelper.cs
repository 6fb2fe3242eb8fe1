/*
 * Switches the screen between fixed orientations and auto-rotation limited to chosen directions.
 */
using System.Collections;
using UnityEngine;

public class AutoRotationHelper : MonoBehaviour
{
    //开启向左
    public static void Left()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    //开启向右
    public static void Right()
    {
        Screen.orientation = ScreenOrientation.LandscapeRight;
    }

    public static void Up()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }

    public static void Down()
    {
        Screen.orientation = ScreenOrientation.PortraitUpsideDown;
    }
    public static void AllAuto()
    {
        BaseDo(true, true, true, true);
    }
    /// <summary>
    /// Forces landscape first and waits 0.1 s, so the screen is already in a permitted orientation
    /// when auto-rotation between the two landscape sides takes over.
    /// </summary>
    public static IEnumerator LeftAndRight()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        yield return new WaitForSeconds(0.1f);
        BaseDo(true, true, false, false);
    }

    public static IEnumerator UpAndDown()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        yield return new WaitForSeconds(0.1f);
        BaseDo(false, false, true, true);
    }

    private static void BaseDo(bool m_Left, bool m_Right, bool m_Up, bool m_Down)
    {
        // AutoRotation is set before the flags; the four flags then decide which orientations the
        // device may turn to.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = m_Left;
        Screen.autorotateToLandscapeRight = m_Right;
        Screen.autorotateToPortrait = m_Up;
        Screen.autorotateToPortraitUpsideDown = m_Down;
    }
}
