/*
 * Touch controls that turn target with a one-finger drag and zoom an orthographic camera with a
 * two-finger pinch. A drag turns the target by m_Left, m_Right, m_Up or m_Down degrees on each
 * moved frame. A pinch moves size by sizeTime on each moved frame, and Update copies size into the
 * camera's orthographic size every frame.
 */
using UnityEngine;

public class CtrlModel_3DTool : MonoBehaviour
{
    public Transform target;
    public Camera m_MainCamera;
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2f;


    public float m_Left = 5f;
    public float m_Right = 5f;
    public float m_Up = 5f;
    public float m_Down = 5f;

    float x, y;

    Vector2 oldPosition1;
    Vector2 oldPosition2;
    void Start()
    {

        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        if (m_MainCamera != null)
            m_MainCamera.orthographicSize = size;

        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))
                {
                    case "left":
                        // Here a left drag turns by +m_Left about world up and a right drag by
                        // -m_Right, the reverse of the signs CtrlCamera_3DToole uses for left and
                        // right.
                        target.RotateAround(target.position, Vector3.up, m_Left);


                        break;

                    case "right":
                        target.RotateAround(target.position, Vector3.up, -m_Right);

                        break;

                    case "up":
                        target.RotateAround(target.position, Vector3.left, -m_Up);


                        break;

                    case "down":
                        target.RotateAround(target.position, Vector3.left, m_Down);

                        break;
                }
            }

        }

        //多个手指实现放大缩小
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 newPosition1 = Input.GetTouch(0).position;
                Vector2 newPosition2 = Input.GetTouch(1).position;
                // Spreading fingers (1) lowers size, which zooms in, and pinching (-1) raises it,
                // so maxSize acts as the floor and minSize as the ceiling. Each bound is checked
                // before the step; with the defaults, 1.99 < 2 gives 2.02, and 1.31 > 1.3 gives
                // 1.28.
                if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == -1)
                {
                    if (size<minSize)
                    size += sizeTime;
                }
                else if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1)
                {
                    if (size > maxSize)
                    size -= sizeTime;
                }
                // The old positions start at (0,0), so the first pinch frame compares against a
                // zero distance and counts as spreading.
                @oldPosition1 = newPosition1; oldPosition2 = newPosition2;
            }
        }

        if (m_MainCamera != null)
          m_MainCamera.orthographicSize = size;
    }

    /// <summary>
    /// Squared lengths are enough to compare, because only the direction of the change matters;
    /// equal lengths give 0, which causes no resize.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {//传入4个xy坐标，前两个是旧的位置，后两个是新的位置
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //放大手势
            return 1;
        }
        else
        {
            if (leng1 > leng2)
            {
                //缩小手势
                return -1;
            }
            else
            {
                //不成立
                return 0;
            }
        }
    }


    /// <summary>
    /// A tie between |x| and |y|, including no movement at all, returns null, and no rotation case
    /// matches.
    /// </summary>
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
