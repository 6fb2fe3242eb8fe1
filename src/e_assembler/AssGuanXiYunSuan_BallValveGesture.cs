/*
 * Lets touch input turn or pan a model and pinch-zoom it. SlideCharge sorts a one-finger move into
 * left, right, up or down. On each frame of that move, the code either rotates target by 5 degrees
 * about a world axis or, when canMove is set and Camtg is assigned, shifts Camtg along its own
 * axes by 0.01 times the matching sensitivity. A two-finger move compares finger spacing through
 * isEnlarge and steps size by 0.02 toward maxSize or minSize. Every frame, size is applied to this
 * object's scale, relative to the scale saved in Start, and to the main camera's orthographicSize.
 */
using UnityEngine;

namespace e_assembler
{
    public class AssGuanXiYunSuan_BallValveGesture : MonoBehaviour
    {
        Vector3 pos;
        Quaternion Qua;
        Vector3 scale;
        /// <summary>
        /// Set from the Euler angles in Start, but Update overwrites them with the swipe deltas
        /// before each use.
        /// </summary>
        float x;
        float y;
        /// <summary>
        /// 需要旋转的物体
        /// </summary>
        public Transform target;
        //初始大小
        float sizeTime = 0.02f;
        /// <summary>
        /// Current zoom factor. It starts at 1 and OnEnable does not reset it, so it carries over
        /// when the object is re-enabled.
        /// </summary>
        public float size = 1;
        public float maxSize = 1.2f;
        public float minSize = 0.8f;
        //保存手指开始的坐标
        Vector2 oldPosition1;
        Vector2 oldPosition2;

        /// <summary>
        /// 单点触摸 控制移动和旋转
        /// </summary>
        public bool canMove;
        public GameObject Camtg;
        /// <summary>
        /// 前后左右和上下移动方向  正负1
        /// </summary>
        public bool moveDirection;

        /// <summary>
        /// 旋转和移动的灵敏度
        /// </summary>
        public float mleft = 1, mright = 1, mup = 1, mdown = 1;
        /// <summary>
        /// 是否可以双指缩放预览大小
        /// </summary>
        public bool canBigger = true;
        /// <summary>
        /// 预览模式
        /// </summary>
        Vector3 Scale;

        // Use this for initialization

        void OnEnable()
        {
            // OnEnable runs before Start, so the Scale captured in Start is (1,1,1); the
            // RectTransform lookup requires this object to be a UI element.
            this.transform.localScale = new Vector3(1, 1, 1);
            this.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }

        void Start()
        {
            Scale = this.transform.localScale;
            x = this.transform.eulerAngles.y;
            y = this.transform.eulerAngles.x;

            Camera.main.orthographicSize = size;

            // Freezing rotation keeps physics from turning an object that is rotated only by this
            // script.
            if (this.GetComponent<Rigidbody>())
            {
                this.GetComponent<Rigidbody>().freezeRotation = true;
            }

        }
        

        //双指相对缩放
        int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
        {
            //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
            float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
            float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
            // Returns 1 when the fingers spread, -1 when they close and 0 when the spacing is
            // unchanged; for example, points 100 apart becoming 120 apart gives 1.
            if (leng1 < leng2)
            {
                //放大手势
                return 1;
            }
            else
            if (leng1 > leng2)
            {
                //缩小手势
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 控制角度旋转和 移动
        /// </summary>
        void Update()
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // The mouse axes are read as this frame's swipe delta and passed to
                    // SlideCharge.
                    x = Input.GetAxis("Mouse X");
                    y = Input.GetAxis("Mouse Y");

                    // SlideCharge returns null when neither axis dominates; that matches no case
                    // and falls to default.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            if (canMove && Camtg != null)
                            {
                                // moveDirection flips the sign of every pan, which inverts the
                                // drag direction.
                                if (moveDirection)
                                {
                                    Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0, 0));
                                }
                                else
                                {
                                    Camtg.transform.Translate(new Vector3(0.01f * mleft, 0, 0));
                                }
                            }
                            else
                            {
                                // Rotating about the target's own position turns it in place. The
                                // step is 5 degrees per frame, so the speed follows the frame
                                // rate; up and down turn about the world X axis instead.
                                target.RotateAround(target.position, Vector3.up, 5.0f);
                            }
                            break;
                        case "right":
                            if (canMove && Camtg != null)
                            {
                                if (moveDirection)
                                {
                                    Camtg.transform.Translate(new Vector3(0.01f * mright, 0, 0));
                                }
                                else
                                {
                                    Camtg.transform.Translate(new Vector3(-0.01f * mright, 0, 0));
                                }
                            }
                            else
                            {
                                target.RotateAround(target.position, Vector3.up, -5.0f);
                            }
                            break;
                        case "up":
                            if (canMove && Camtg != null)
                            {
                                if (moveDirection)
                                {
                                    Camtg.transform.Translate(new Vector3(0, 0.01f * mup, 0));
                                }
                                else
                                {
                                    Camtg.transform.Translate(new Vector3(0, -0.01f * mup, 0));
                                }
                            }
                            else
                            {
                                target.RotateAround(target.position, Vector3.left, -5.0f);
                            }
                            break;
                        case "down":
                            if (canMove && Camtg != null)
                            {
                                if (moveDirection)
                                {
                                    Camtg.transform.Translate(new Vector3(0, -0.01f * mdown, 0));
                                }
                                else
                                {
                                    Camtg.transform.Translate(new Vector3(0, 0.01f * mdown, 0));
                                }
                            }
                            else
                            {
                                target.RotateAround(target.position, Vector3.left, 5.0f);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            //双指捏合放大
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    if (canBigger)
                    {
                        //双指
                        //读取触摸点0的位置
                        Vector2 newPosition1 = Input.GetTouch(0).position;
                        //读取触摸点1的位置
                        Vector2 newPosition2 = Input.GetTouch(1).position;

                        // The second isEnlarge call runs only when the first did not return -1,
                        // and it gives the same result because the positions are unchanged.
                        if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == -1)
                        {
                            // The bound is checked before the step, so size can end one step past
                            // it; for example, 0.81 becomes 0.79.
                            if (size > minSize)
                            {
                                //缩小
                                size -= sizeTime;
                            }
                        }
                        else
                        if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1)
                        {
                            if (size < maxSize)
                            {
                                //放大
                                size += sizeTime;
                            }
                        }

                        oldPosition1 = newPosition1;
                        oldPosition2 = newPosition2;
                    }
                }
            }

            // For example, size 1.1 with Scale (1,1,1) gives a scale of (1.1,1.1,1.1), and the
            // camera's orthographic size follows the same value.
            this.transform.localScale = new Vector3(Scale.x * size, Scale.y * size, Scale.z * size);
            Camera.main.orthographicSize = size;
        }

        public void MoveBttest()
        {
            // Moves Camtg one unit left along its own axes, so Camtg must be assigned before this
            // is called.
            Camtg.transform.Translate(new Vector3(-1, 0, 0));
        }

        public void MoveBttest2()
        {
            Camtg.transform.Translate(new Vector3(0, 1, 0));
        }

        string SlideCharge(float x, float y)//x，y是滑动的方向
        {
            // The axis with the larger magnitude wins; for example, (-0.3, 0.1) gives "left".
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                //左右滑
                if (x < 0)
                {
                    // 左滑
                    return "left";
                }
                else
                if (x > 0)
                {
                    //右滑
                    return "right";
                }

            }
            else
            if (Mathf.Abs(x) < Mathf.Abs(y))
            {
                // 上下滑
                if (y < 0)
                {
                    //下滑
                    return "down";
                }
                else
                if (y > 0)
                {
                    //上滑
                    return "up";
                }

            }
            // Reached only when both magnitudes are equal, which includes a frame with no
            // movement.
            return null;
        }
    }
}
