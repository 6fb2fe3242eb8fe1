/*
 * Switches between a ring of toggles with one-finger swipes. While a single touch moves, the
 * pointer axis deltas are classed as left, right, up or down. A horizontal swipe moves the index
 * one step and turns on the toggle at that index. changeOnce allows only one index change per
 * touch, and it is set again when the touch ends.
 */
using UnityEngine;
using UnityEngine.UI;


public class W_SceneChange : MonoBehaviour {
    //标题父物体
    public Toggle[] GQ_PHX_Subjects;

    private float x;
    private float y;

    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    /// <summary>
    /// Index of the selected toggle, kept between 0 and Length - 1.
    /// </summary>
    private int count = 0;

    private bool changeOnce = true;

    void Start()
    {
        count = 0;
    }

    void Update()
    {
        SceneLeftAndRightContral();
    }

    void SceneLeftAndRightContral()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                // Up, down and null results fall to the default branch and change nothing.
                switch (SlideCharge(x, y))
                {
                    case "right":
                        // Later moved frames of the same swipe skip the increment but still
                        // re-select the same toggle.
                        if (changeOnce)
                        {
                            count++;
                            changeOnce = false;
                        }
                        // Wraps past the end: with four toggles, right from index 3 gives 4 and
                        // then 0.
                        if (count > GQ_PHX_Subjects.Length - 1)
                        {
                            count = 0;
                        }
                        
                        OpenMyAnimator(count);
                        break;
                    case "left":

                        if (changeOnce)
                        {
                            count--;
                            changeOnce = false;
                        }
                        // Wraps below zero: left from 0 gives -1 and then the last index.
                        if (count < 0)
                        {
                            count = GQ_PHX_Subjects.Length - 1;
                        }
                        
                        OpenMyAnimator(count);
                        break;
                    default:
                        break;
                }
            }

            else if(Input.GetTouch(0).phase==TouchPhase.Ended)
            {
                // Re-arms the step so the next swipe can change the index again.
                changeOnce = true;

            }
        }
    }

    void OpenMyAnimator(int Count)
    {
        // Setting isOn to true on a toggle in a ToggleGroup turns the others off.
        GQ_PHX_Subjects[Count].isOn = true;
    }

    string SlideCharge(float x, float y)
    {
        // The larger axis decides; equal magnitudes, including both zero, return null.
        if(Mathf.Abs(x)>Mathf.Abs(y))
        {
            if(x<0)
            {
                return "left";
            }
            else if(x>0)
            {
                return "right";
            }
        }
        else if(Mathf.Abs(x)<Mathf.Abs(y))
        {
            if(y<0)
            {
                return "down";
            }
            else if(y>0)
            {
                return "up";
            }
        }
        return null;
    }
}
