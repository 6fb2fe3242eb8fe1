/*
 * Rotates a target with one-finger swipes and scales this object with two-finger pinches, while
 * buttonEvent switches between rotating and dragging. buttonEvent flips CanRotate against the
 * canMove flag of an AssXiaoMoXing_clickmove on the same object, and shows Cover while dragging is
 * active. Update reads the Mouse X and Mouse Y axes through SlideCharge for swipes, compares
 * finger spacing with the last pinch through isEnlarge, and writes size to this object's local
 * scale every frame. The starting local rotation is kept in Awake so Angleback can reapply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssXiaoMoXing_3DTool : MonoBehaviour
{

    public Transform target;
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// Pinches keep size between these: it shrinks only while above maxSize (1.3) and grows only
    /// while below minSize (2), overshooting by at most one 0.03 step.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2f;
    public float m_Left = 5f;
    public float m_Right = 5f;
    public float m_Up = 5f;
    public float m_Down = 5f;
    public Camera m_MainCamera;
    float x;
    float y;
    /// <summary>
    /// Spacing from the last pinch frame; both start at zero, so the first pinch reads as spreading
    /// and grows size.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    float clock;
    public bool CanRotate = false;
    Vector3 angles;
    AssXiaoMoXing_clickmove myMove;
    public Image Cover;
    int index = 0;
    // Use this for initialization
    void Awake()
    {
        // buttonEvent needs an AssXiaoMoXing_clickmove on the same object.
        myMove = GetComponent<AssXiaoMoXing_clickmove>();
        angles = transform.localRotation.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            // The camera's orthographic size is set once from the starting size; pinches later
            // change scale, not the camera.
            m_MainCamera.orthographicSize = size;
        }

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    public void buttonEvent()
    {
        // Even presses turn rotation off and dragging on; odd presses reverse it. CanRotate starts
        // false, so rotation stays off until the second press.
        if (index % 2 == 0)
        {
            //旋转关闭
            CanRotate = false;
            //移动开启
            myMove.canMove = true;
            // Cover must be assigned; it is shown only while dragging is the active mode.
            Cover.gameObject.SetActive(true);
        }
        else
        {
            CanRotate = true;
            myMove.canMove = false;
            Cover.gameObject.SetActive(false);
        }
        index++;
    }

    void OnEnable()
    {
        // clock counts time from the last OnEnable.
        clock = 0;
    }
    void OnDisable()
    {
    }
    public void Angleback()
    {
        // Writes the Awake angles as a world rotation of this object, not of target.
        transform.rotation = Quaternion.Euler(angles);
    }
    // Update is called once per frame
    void Update()
    {
        clock += Time.deltaTime;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))
                {
                    case "left":

                        // Swipes only rotate when CanRotate is set; target turns about its own
                        // position by m_Left degrees around world up.
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.up, m_Left);
                        }
                        break;
                    case "right":
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.up, -m_Right);
                        }


                        break;
                    case "up":

                        if (CanRotate)
                        {
                            // Up and down turn about world left in opposite senses, by −m_Up and
                            // +m_Down.
                            target.RotateAround(target.position, Vector3.left, -m_Up);
                        }
                        break;
                    case "down":
                        if (CanRotate)
                        {
                            target.RotateAround(target.position, Vector3.left, m_Down);
                        }


                        break;
                    default:
                        break;
                }
            }
        }
        if (Input.touchCount > 1)
        {

            // Zoom is not gated by CanRotate, so pinching works in both modes.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {

                Vector2 nP1 = Input.GetTouch(0).position;
                Vector2 nP2 = Input.GetTouch(1).position;
                // -1 (fingers closing) shrinks size by sizeTime while above maxSize; 1 (spreading)
                // grows it while below minSize.
                if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == -1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == 1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }

                }
                oldPosition1 = nP1;
                oldPosition2 = nP2;

            }

        }
        // Applied to this object, not to target, every frame even without touches.
        transform.localScale = new Vector3(size, size, size);

    }
    // 0：未知  1：放大  -1：缩小  
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
    {
        // Squared spacings are compared; e.g. points 3 and 4 apart give 25, and 6 and 8 apart give
        // 100, so spreading returns 1.
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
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
            return 0;
        }
    }
    string SlideCharge(float x, float y)
    {
        // Ties, including both readings at zero, fall through to null and no case runs.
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
