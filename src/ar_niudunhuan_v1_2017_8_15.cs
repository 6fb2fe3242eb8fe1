/*
 * Pinch zoom on the main camera's field of view. Every frame the field of view is set to size.
 * While two touches are down and either one moves, the current finger distance is compared with
 * the one stored for the previous move. Spreading the fingers lowers size by sizeTime while it is
 * above maxSize, and pinching raises it while it is below minSize. So maxSize acts as the lower
 * limit and minSize as the upper one, and from the initial size of 1 the value can only grow.
 */
using UnityEngine;

public class ar_niudunhuan_v1_2017_8_15 : MonoBehaviour
{
    public Transform target;
    private float x;
    private float y;
    /// <summary>
    /// Positions are stored only during moves, so the first comparison after a new pinch measures
    /// against the last pair stored, or zero vectors if there is none.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    public float sizeTime = 0.03f;
    public float size = 1;

    public float maxSize = 1.3f;
    public float minSize = 2f;


    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        Camera.main.fieldOfView = size;
    }
    void Update()
    {
        Camera.main.fieldOfView = size;
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                var tempPosition1 = Input.GetTouch(0).position;
                var tempPosition2 = Input.GetTouch(1).position;
                // Size only steps when it is strictly inside the limit. Each step is sizeTime, so
                // the value can overshoot the limit by at most one step.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }
                }
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }

    //缩放计算
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势
            return 1;
        }
        else if (leng1 > leng2)
        {
            //缩小手势
            return -1;
        }
        else
        {
            // Equal distances, including two zero-distance pairs, count as no gesture.
            return 0;
        }
    }

    /// <summary>
    /// The larger absolute axis decides the direction; when the axes tie, or the dominant axis is
    /// zero, null is returned.
    /// </summary>
    string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
            {
                return "left";
            }
            else if (x > 0)
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
            {
                return "down";
            }
            else if (y > 0)
            {
                return "up";
            }
        }
        return null;
    }
}
