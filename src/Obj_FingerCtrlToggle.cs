/*
 * Cycles through a row of toggles with horizontal swipes. A touch moving right selects the next
 * toggle and one moving left selects the previous, wrapping at both ends. changeOnce limits the
 * index to one step per touch and is reset when the finger lifts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obj_FingerCtrlToggle : MonoBehaviour
{
    public Toggle[] GQ_PHX_Subjects;
    float x, y;
    bool changeOnce = true;
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    int count;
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

                switch (SlideCharge(x, y))
                {
                    case "right":

                        // count changes only on the first moved frame of a touch, but
                        // OpenMyAnimator runs on every moved frame, so the same toggle is set on
                        // repeatedly.
                        if (changeOnce)
                        {
                            count++;
                            changeOnce = false;
                        }
                        // Example with 3 toggles: count steps from 2 to 3, which exceeds 2, so it
                        // wraps to 0.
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
                        // Example with 3 toggles: count steps from 0 to -1 and wraps to 2.
                        if (count < 0)
                        {
                            count = GQ_PHX_Subjects.Length - 1;
                        }
                        OpenMyAnimator(count);

                        break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                changeOnce = true;
            }

        }


    }




    void OpenMyAnimator(int Count)
    {
        // If the toggles share a ToggleGroup, setting isOn switches the others off; without a
        // group, toggles selected earlier stay on.
        GQ_PHX_Subjects[Count].isOn = true;
    }


    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {//左右

            if (x < 0)
            {
                return "left";//左
            }
            else if (x > 0)
            {
                return "right";//右
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {

            if (y < 0)
            {
                return "down";//下
            }
            else if (y > 0)
            {
                return "up";//上
            }
        }
        return null;
    }
}
