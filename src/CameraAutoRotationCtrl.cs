/*
 * Locks the screen to one orientation, chosen by m_IsPortrait. Awake sets the orientation early.
 * Start sets it again and allows autorotation only toward that same orientation, so the device
 * cannot turn the view away from it.
 */
using UnityEngine;

public class CameraAutoRotationCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector: true selects portrait, false selects landscape-left.
    /// </summary>
    public bool m_IsPortrait;
    // Use this for initialization

    private void Awake()
    {
        if (m_IsPortrait)
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }
        else
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }

    void Start()
    {
        

        if (m_IsPortrait)
        {
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.autorotateToLandscapeLeft = false;//是否可以左横屏
            Screen.autorotateToLandscapeRight = false;//是否可以右横屏
            Screen.autorotateToPortrait = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }
        else
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.autorotateToLandscapeLeft = true;//是否可以左横屏
            Screen.autorotateToLandscapeRight = false;//是否可以右横屏
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }
    }
}
