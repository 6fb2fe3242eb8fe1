/*
 * Fixes the screen orientation in both Awake and Start, choosing landscape-left when
 * HorizontallyOrNot is false and portrait when it is true.
 */
using UnityEngine;

public class BookShelf_ScreenControl : MonoBehaviour
{

    public bool HorizontallyOrNot;

    void Awake()
    {
        // Setting orientation in Awake applies it before any Start method runs.
        if (!HorizontallyOrNot)
        {


            Screen.orientation = ScreenOrientation.LandscapeLeft;
            
           




        }
        else
        {
            Screen.orientation = ScreenOrientation.Portrait;


        }
    }

    // Use this for initialization
    void Start()
    {
        if (!HorizontallyOrNot)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            
            // These autorotate flags only take effect if Screen.orientation is later set to
            // AutoRotation; here they limit rotation to landscape-left.
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }
        else
        {
            Screen.orientation = ScreenOrientation.Portrait;
           
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }

    }
}
