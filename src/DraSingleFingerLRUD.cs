/*
 * Turns single-finger swipes, the W, A, S, D and Z keys and, in one state, mouse drags into calls
 * to the public left, right, up, down and end callbacks. Update reads touch movement through the
 * Mouse X and Mouse Y axes, classifies it with SlideCharge, then polls the keys; OnGUI compares
 * successive mouse-drag positions. CanDo gates every input path, PC gates only the keys, and
 * FingerDoOnce uses the once flag, which the end of a touch clears, to let a handler run one time
 * per touch.
 */
using UnityEngine;

public class DraSingleFingerLRUD : MonoBehaviour
{
    /// <summary>
    /// use gates all input, usePc the key polling, useDebug the key logging; once is the
    /// FingerDoOnce latch.
    /// </summary>
    private bool use, usePc, useDebug, once;
    private float x, y;
    private Vector2 first = Vector2.zero;
    private Vector2 second = Vector2.zero;
    public System.Action left, right, up, down, end;

    void Awake()
    {
        use = true;
        usePc = true;
        useDebug = false;
        once = false;
        Vector3 eu = transform.eulerAngles;
        x = eu.y;
        y = eu.x;
    }

    void Update()
    {
        if (use)
        {
            #region 手机操作start
            // Exactly one touch is required, so two-finger gestures give no swipe callbacks here.
            // A Moved touch fires a callback on every frame it moves, not once per swipe.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // The Mouse X and Mouse Y axes are taken as this frame's movement; their
                    // dominant axis and sign pick the direction.
                    x = Input.GetAxis("Mouse X");
                    y = Input.GetAxis("Mouse Y");
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            if (left != null)
                            {
                                left();
                            }
                            break;
                        case "right":
                            if (right != null)
                            {
                                right();
                            }
                            break;
                        case "up":
                            if (up != null)
                            {
                                up();
                            }
                            break;
                        case "down":
                            if (down != null)
                            {
                                down();
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Ending the touch clears the once latch so the next touch can run a
                    // FingerDoOnce handler again, then fires end.
                    once = false;
                    if (end != null)
                    {
                        end();
                    }
                }
            }
            #endregion

            #region 电脑操作start
            if (usePc)
            {
                // The else-if chain handles one key per frame with priority W, S, A, D, Z, and
                // calls its callback on every frame the key is held.
                if (Input.GetKey(KeyCode.W))
                {
                    if (useDebug)
                    {
                        WxlDebug.Debu.Log(gameObject.name, "W");
                    }

                    if (up != null)
                    {
                        up();
                    }
                }
                else if (Input.GetKey(KeyCode.S))
                {
                    if (useDebug)
                    {
                        WxlDebug.Debu.Log(gameObject.name, "S");
                    }

                    if (down != null)
                    {
                        down();
                    }
                }
                else if (Input.GetKey(KeyCode.A))
                {
                    if (useDebug)
                    {
                        WxlDebug.Debu.Log(gameObject.name, "A");
                    }

                    if (left != null)
                    {
                        left();
                    }
                }
                else if (Input.GetKey(KeyCode.D))
                {
                    if (useDebug)
                    {
                        WxlDebug.Debu.Log(gameObject.name, "D");
                    }

                    if (right != null)
                    {
                        right();
                    }
                }
                else if (Input.GetKey(KeyCode.Z))
                {
                    if (useDebug)
                    {
                        WxlDebug.Debu.Log(gameObject.name, "Z");
                    }

                    if (end != null)
                    {
                        end();
                    }
                }
            }
            #endregion//电脑操作end
        }
    }

    public void CanDo(bool isCanDo = true)
    {
        use = isCanDo;
    }

    public void PC(bool isDo = true)
    {
        usePc = isDo;
    }

    public void Debug(bool isDo = false)
    {
        useDebug = isDo;
    }

    private void OnGUI()
    {
        if (use)
        {
            #region//电脑操作
            // Mouse drags are read only while ArPcApkCtrl.State equals 3.
            if (ArPcApkCtrl.State.Equals(3))
            {
                if (Event.current.type == EventType.MouseDown)
                {
                    first = Event.current.mousePosition;
                }

                // GUI mouse coordinates grow downward, so a smaller y means the pointer moved up.
                // The four checks are independent, so a diagonal drag fires one horizontal and one
                // vertical callback in the same event; copying second into first makes each drag
                // event compare with the previous one.
                if (Event.current.type == EventType.MouseDrag)
                {
                    second = Event.current.mousePosition;
                    if (second.x < first.x)
                    {
                        if (left != null)
                        {
                            left();
                        }
                    }
                    if (second.x > first.x)
                    {
                        if (right != null)
                        {
                            right();
                        }
                    }
                    if (second.y < first.y)
                    {
                        if (up != null)
                        {
                            up();
                        }
                    }
                    if (second.y > first.y)
                    {
                        if (down != null)
                        {
                            down();
                        }
                    }
                    first = second;
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// Runs m_Do only if no handler has run through here since the last touch ended, so a wrapped
    /// handler acts once per touch rather than on every Moved frame.
    /// </summary>
    public void FingerDoOnce(System.Action m_Do)
    {
        if (!once)
        {
            m_Do();
            once = true;
        }
    }

    /// <summary>
    /// Picks the dominant axis by absolute value, then its sign: (-0.5, 0.2) gives left, (0.1, 0.3)
    /// gives up. Equal magnitudes, including no movement, return null, which the switch in Update
    /// ignores.
    /// </summary>
    private string SlideCharge(float x, float y)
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
