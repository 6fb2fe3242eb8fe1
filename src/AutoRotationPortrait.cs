/*
 * Locks the screen to portrait: Awake sets the orientation early, and Start sets it again and
 * allows autorotation only to upright portrait.
 */
using UnityEngine;

public class AutoRotationPortrait : MonoBehaviour
{
    private void Awake()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }

    private void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = false;
    }
}
