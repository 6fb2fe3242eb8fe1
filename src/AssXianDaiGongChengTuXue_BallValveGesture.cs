/*
 * Drives a target object from touch input: a single moving finger rotates target or, with canMove
 * and Camtg set, pans Camtg, while two fingers pinch a zoom value. Update classifies the swipe
 * through SlideCharge and measures pinch direction with isEnlarge against the finger positions
 * kept from the last pinch frame. It then writes size to target's scale when isQiuFa is set, or to
 * the main camera's orthographic size otherwise. Enabling or disabling the component resets size
 * to 1.5, and canReset also snaps this object to a fixed world pose when it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssXianDaiGongChengTuXue_BallValveGesture : MonoBehaviour
{
    Vector3 pos;
    Quaternion Qua;
    Vector3 scale;
    public Transform target;
    public float sizeTime=0.02f;
    public float size = 1.0f;
    /// <summary>
    /// Bounds read by the pinch code: size climbs only while under minSize and drops only while
    /// over maxSize, so with these defaults size stays near 0.8 to 1.5, overshooting by at most one
    /// sizeTime step.
    /// </summary>
    public float maxSize = 0.8f;
    public float minSize =1.5f;
    public bool canBigger = true;
    /// <summary>
    /// Swipe amounts: degrees for rotating target, or scaled by 0.01 for Camtg panning, so 5 moves
    /// 0.05 units per moved frame.
    /// </summary>
    public float mleft = 5f;
    public float mright = 5f;
    public float mup = 5f;
    public float mdown = 5f;
    public bool isQiu3d = true;
    float x;
    float y;
    /// <summary>
    /// Previous pinch positions, both zero until the first pinch, so that first pinch frame always
    /// reads as spreading.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    public bool canReset = false;
    public bool canMove = false;
    public GameObject Camtg;
    public bool moveDirection = false;
    public bool isQiuFa = false;
    public bool is813 = false;
    public bool is813scale = false;
    Quaternion qua8;
    float sizabackup;
    Quaternion qiufaQua;
    // Use this for initialization
    void Awake () {
        sizabackup = size;
        // target is optional at Awake; its starting world rotation is only captured when it is
        // set.
        if (target)
        {
            qua8 = target.transform.rotation;
         }
    }

    void OnEnable()
    {
        if (canReset)
        {
            // canReset places this object at a fixed world pose, while the target's scale takes
            // the size from before the reset below.
            transform.position = new Vector3(1f, 0.5f, -4f);
            transform.rotation =  Quaternion.Euler(285f, 177f, 344f);
            transform.localScale = new Vector3(1,1,1);
            target.transform.localScale = new Vector3(size, size, size);
        }
        // Every activation starts from 1.5, which Update applies on its next run.
        size = 1.5f;
    }

    void OnDisable()
    {
        print("dis");
        size = 1.5f;
        // Camera.main must exist here; its orthographic size returns to 1.5 even when isQiuFa is
        // set.
        Camera.main.orthographicSize = size;
        print(size);
    }

    void Start () {
        // The starting angles only fill x and y until the first swipe overwrites them with axis
        // readings.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            // Freezing rotation keeps physics from turning this object.
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
	
	void Update ()
    {

        // One finger moving: the direction is decided by SlideCharge from the Mouse X and Mouse Y
        // axes.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))
                {
                    case "left":
                        if (canMove && Camtg)
                        {
                            // moveDirection reverses panning; with mleft 5 Camtg shifts 0.05 units
                            // along its own x, negative when moveDirection is set.
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0f, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mleft, 0f, 0f));
                            }
                        }
                        else
                        {
                            // Rotates target about its own position around world up; left uses
                            // +mleft and right −mright.
                            target.RotateAround(target.position, Vector3.up, mleft);
                        }
                        break;
                    case "right":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mright, 0f, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mright, 0f, 0f));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.up, -mright);
                        }
                       
                       
                        break;
                    case "up":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0f, 0.01f * mup, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0f, -0.01f * mup, 0f));
                            }
                        }
                        else
                        {
                            // Vertical swipes spin target about world left, up by −mup and down by
                            // +mdown.
                            target.RotateAround(target.position, Vector3.left, -mup);
                        }

                        break;
                    case "down":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0f, -0.01f * mdown, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0f, 0.01f * mdown, 0f));
                            }
                        } 
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, mdown);
                        }
                        
                        break;
                    default:
                        break;
                }
            }
        }
        // Pinch is read from the first two touches only, and skipped unless one of them moved and
        // canBigger is on.
        if(Input.touchCount>1)
        {
            
            if(Input.GetTouch(0).phase == TouchPhase.Moved||Input.GetTouch(1).phase==TouchPhase.Moved)
            {
                if (canBigger)
                {
                    Vector2 nP1 = Input.GetTouch(0).position;
                    Vector2 nP2 = Input.GetTouch(1).position;
                    // -1 is the fingers closing: the camera's orthographic size grows (the view
                    // widens) when isQiuFa is off, and target's scale shrinks when it is on.
                    if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == -1)
                    {
                        if (!isQiuFa)
                        {
                            if (size<minSize)
                            {
                                size += sizeTime;
                            }
                            
                        }
                        else
                        {
                           if(size>maxSize)
                            {
                                size -= sizeTime;
                            }
                        }
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) ==1)
                    {
                        if (!isQiuFa)
                        {
                            if (size > maxSize)
                            {
                                size -= sizeTime;
                            }

                        }
                        else
                        {
                            if (size < minSize)
                            {
                                size += sizeTime;
                            }

                        }
                       
                    }
                    // Updated only after a processed pinch frame, so the next comparison is
                    // against these positions.
                    oldPosition1 = nP1;
                    oldPosition2 = nP2;
                }
               
            }
           
        }
        // Runs every frame regardless of input, so size set elsewhere (MoveBttest, OnEnable) is
        // applied here.
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }
        else if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
       
    }

    /// <summary>
    /// Zoom step from outside: size grows by sizeTime up to minSize, and target's scale is updated
    /// right away only in isQiuFa mode.
    /// </summary>
    public void MoveBttest()
    {
        if (size < minSize)
        {
            size += sizeTime;
        }
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }
        
    }
    public void MoveBttest2()
    {
            // Turns target 5 degrees about world left, matching one up swipe with mup at 5.
            target.RotateAround(target.position, Vector3.left, -5f);
       
        
    }
    /// <summary>
    /// Squared distances are enough to compare spacing: old 25 against new 100 returns 1, old 100
    /// against new 25 returns -1.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
    {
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
    /// <summary>
    /// Picks the dominant axis; ties and zero readings return null, which matches no case in
    /// Update.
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
