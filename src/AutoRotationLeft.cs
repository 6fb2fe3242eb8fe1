/*
 * Locks the screen to landscape-left: Awake sets the orientation early, and Start sets it again
 * and disables autorotation to every other orientation.
 */
using UnityEngine;

public class AutoRotationLeft : MonoBehaviour
{
    private void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    private void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }
}
