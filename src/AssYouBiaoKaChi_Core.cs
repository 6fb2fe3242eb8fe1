/*
 * Runs an interactive reading exercise. One-finger sideways swipes slide huadongkuai between two
 * local x limits, or, when canRotateObj is set, move myObj in four directions. Two-finger pinches
 * change the camera's orthographic size. The flags canrotate, canRotateObj and canBig are set from
 * outside and decide which of these AcTiveCtr runs each frame. A typed reading is parsed and
 * checked for an even digit two places after its point, then compared with a range chosen by the
 * current min limit; Hintwindow shows the verdict. EnterScene and Reset restore positions, limits,
 * flags and size, and BackScene hands control back to the menu manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AssYouBiaoKaChi_Core : MonoBehaviour
{

    public GameObject youbiaochi;
    public GameObject yinbi;
    private Vector3 youPos;
    private Vector3 youPosS;
    [Header("---------------------")]
    [Header("相机局部坐标")]
    public Camera m_MainCamera;//相机局部坐标  
    [Header("------------------------------")]

    [Header("双手指部分成员  开始")]
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    private float x;
    private float y;
    [Header("双手指部分成员  结束")]

    [Header("------------------------------")]

    [Header("游标动画部分 开始")]
    public GameObject huadongkuai;
    public bool canrotate = false;
    public bool canRotateObj = false;

    public bool CanReset = false;
    public GameObject myObj;
    [Header("移动实物")]
    public GameObject RotateCore;

    private AssYouBiaoKaChi_Mymove Move;

    [Header("游标动画部分 结束")]
    [Header("------------------------------")]

    [Header("------------------------------")]
    public AssYouBiaoKaChi_Game_manager MyManager;
    public InputField myfield;
    public Text mytext;
    public Button CheckBtn;
    private AssYouBiaoKaChi_HintManaer myHint;
    [Header("------------------------------")]
    public GameObject Hintwindow;
    public Text Answer;

    /// <summary>
    /// Worked out as size/20 on each RotateObj frame, so object steps get smaller as the view zooms
    /// in.
    /// </summary>
    private float ratio;
    private Vector3 TDPos;
    public Text a;
    public Text b;
    public GameObject coin2;

    [Header("游标尺界面参数")]
    public float sizeTime = 0.5f;

    public float size = 20;
    public float maxSize = 15;
    public float minSize = 25;

    public float m_Left = 5;
    public float m_Right = 5;
    public float m_Up = 5;
    public float m_Down = 5;

    private bool canMove = true;
    private bool canBig = true;

    public float speedup = 1;
    /// <summary>
    /// Local x bounds for the slider: a left swipe moves it while x is below min, and a right swipe
    /// while x is above max, so max is the lower number. CheckMark also reads min to pick which
    /// answer range applies.
    /// </summary>
    private float min = -2.38f;
    private float max = -8.0f;


    private void Awake()
    {
        // These lookups by name run in Awake. GameObject.Find returns null for a missing or
        // inactive object, and GetComponent on that null then throws.
        myHint = GameObject.Find("Directional Light").GetComponent<AssYouBiaoKaChi_HintManaer>();
        MyManager = GameObject.Find("CanvasMenu").GetComponent<AssYouBiaoKaChi_Game_manager>();
        Move = GameObject.Find("youbiaochi").GetComponent<AssYouBiaoKaChi_Mymove>();
        // Starting positions, kept for Reset and TDGuiWei.
        youPos = youbiaochi.transform.position;
        TDPos = myObj.transform.position;

    }

    public void CloseHintWindows()
    {
        Hintwindow.SetActive(false);
    }

    /// <summary>
    /// Trims leading and trailing dots, then takes the character two places after the first
    /// remaining dot. It returns true only if that character's code is even, which for digits means
    /// 0, 2, 4, 6 or 8. "24.56" gives '6' and returns true; "24.5" has no such character and "24"
    /// has no dot, so both return false.
    /// </summary>
    private bool GetFloat(string s)
    {
        for (int i = 0; i < s.Trim('.').Length; i++)
        {
            if (s.Trim('.')[i] == '.')
            {
                if (i + 2 < s.Trim('.').Length)
                {
                    return s.Trim('.')[i + 2] % 2 == 0;
                }
                else
                {
                    return false;
                }
            }
        }




        if (s.IndexOf('.') == -1)
        {
            return false;

        }

        return false;
    }



    void Start()
    {
        myObj.SetActive(false);
        myfield.transform.parent.gameObject.SetActive(false);
        // The listener copies the field into mytext and checks that copy, so mytext shows the last
        // submitted entry.
        CheckBtn.onClick.AddListener(() =>
        {
            mytext.text = myfield.text;
            print("CheckBtn");
            CheckMark(mytext);
        });
    }

    private void CheckMark(Text mytext)
    {
        double value;
        bool isNumber = double.TryParse(mytext.text, out value);
        print(GetFloat(mytext.text));
        print(mytext.text);
        print(value);
        print(value == 24.56f);
        // Input that cannot be parsed, or that fails the digit check, gets the retry prompt;
        // otherwise the range test below runs.
        if (!isNumber || GetFloat(mytext.text)!=true)
        {
            Answer.text = "请输入正确的数据!";
            Hintwindow.SetActive(true);
        }
        
        else
        {
            var a = value;
            // min is compared exactly with a literal. It matches because the field initializer and
            // Reset assign that same literal. With -2.38, only values strictly between 25.23 and
            // 25.25 count as right.
            if (min == -2.38f)
            {

                if (a<25.25&&a>25.23f)
                {
                    Answer.text = "Right!";
                }
                else
                {
                    Answer.text = "请重新读数!";
                }
            }
            else if (min == -2.9f)
            {
                if (a > 29.50&&a<30)
                {
                    Answer.text = "Right!";
                }
                else
                {
                    Answer.text = "Error!";
                }
            }
            // The window is shown in both outcomes. If min matches neither literal, Answer keeps
            // its previous text.
            Hintwindow.SetActive(true);
        }
       
    }
  
    public void TDGuiWei()
    {
        myObj.transform.position = TDPos;
    }

    public void gh()
    {
        // Sets a fixed local pose, then writes the resulting local positions of both objects to
        // texts a and b.
        youbiaochi.transform.localPosition = new Vector3(10.21f, -5.1f, 0.5f);
        Debug.Log("游标尺后面位置为：" + youbiaochi.transform.localPosition);
        Debug.Log("yin位置为：" + yinbi.transform.localPosition);
        a.text = youbiaochi.transform.localPosition.ToString();
        b.text = yinbi.transform.localPosition.ToString();
    }

    void Update()
    {
        AcTiveCtr();
    }

    private void AcTiveCtr()
    {
        if (canrotate)
        {
            Rotate(min, max);
        }
        if (canRotateObj)
        {
            RotateObj();
            // Disabled on every frame that object mode is on; Reset turns it back on.
            Move.enabled = false;
        }
        // Once canBig is cleared, CamCtr stops and orthographicSize keeps whatever NoBigger last
        // applied.
        if (canBig)
        {
            CamCtr();
        }
    }

    public void CoinEvent()
    {
        gh();
        CanReset = false;
        canrotate = false;
        canMove = false;

    }

    private void RotateObj()
    {
        // At the default size of 20, each swipe frame moves myObj 0.3 * speedup along its own
        // axes; at size 15 that becomes 0.225.
        ratio = size / 20;
        
       
        if (Input.touchCount == 1)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)

            {

                x = Input.GetAxis("Mouse X");

                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))

                {

                    case "left":
                        myObj.transform.Translate(new Vector3(0.3f * ratio * speedup, 0, 0));

                        break;

                    case "right":
                        myObj.transform.Translate(new Vector3(-0.3f * ratio * speedup, 0, 0));
                        break;

                    case "up":
                        myObj.transform.Translate(new Vector3(0, 0.3f * ratio * speedup, 0));
                        break;

                    case "down":
                        myObj.transform.Translate(new Vector3(0, -0.3f * ratio * speedup, 0));
                        break;

                    default: break;
                }


            }
        }
    }

    private void Rotate(float min, float max)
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
                        // The limit is checked before the move, so the slider can overshoot by one
                        // step. With m_Right 5 and speedup 1, a step is 0.026*5 = 0.13 world
                        // units. The check uses local x while Translate moves along world x.
                        if (huadongkuai.transform.localPosition.x < min)
                        {
                            huadongkuai.transform.Translate(new Vector3(0.026f * m_Right * speedup, 0, 0), Space.World);

                        }
                        break;

                    case "right":
                        if (huadongkuai.transform.localPosition.x > max)
                        {
                            huadongkuai.transform.Translate(new Vector3(-0.026f * m_Left * speedup, 0, 0), Space.World);

                        }
                        break;

                    // Vertical swipes have no effect on the slider.
                    case "up":
                        break;

                    case "down":
                        break;

                    default: break;
                }


            }
        }
    }

    private void CamCtr()
    {
        if (Input.touchCount > 1)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)

            {

                Vector2 tempPosition1 = Input.GetTouch(0).position;

                Vector2 tempPosition2 = Input.GetTouch(1).position;

                // Pinching the fingers together raises size by sizeTime, which shows more of the
                // scene; spreading them lowers it. From 20 in steps of 0.5, the bounds 15 and 25
                // are reached exactly.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)

                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }


                }

                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {

                    if (size > maxSize)
                    {

                        size -= sizeTime;


                    }


                }

                // Stored only on moving frames. The first pinch compares against positions that
                // start at zero.
                oldPosition1 = tempPosition1;

                oldPosition2 = tempPosition2;

            }

        }

        // Applied on every frame CamCtr runs, even with no touches, so changes to size from Reset,
        // test1 or test3 take effect here.
        if (m_MainCamera != null)
        {

            m_MainCamera.orthographicSize = size;

        }
        
    }

    /// <summary>
    /// Compares squared distances: returns 1 when the fingers spread, -1 when they pinch and 0 when
    /// the gap is unchanged.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //function:Pass in the positions of the two points which you had touched before with the position of now.   

        //Function calculates and outputs the gesture of users.   

        var length1 =

            (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);

        var length2 =

            (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);

        if (length1 < length2)
        {

            //zoom in   

            return 1;

        }

        if (length1 > length2)
        {

            //zoom out   

            return -1;

        }

        return 0;

    }

    /// <summary>
    /// Judging the direction of touch
    /// </summary>
    private string SlideCharge(float x, float y)

    {

        // The axis with the larger magnitude wins. Equal magnitudes, including no movement at all,
        // return null and fall through to default.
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

    public void Clear()
    {
       var LocalPos = huadongkuai.transform.localPosition;
        // Moves the slider to a fixed local x and keeps its y and z.
        huadongkuai.transform.localPosition = new Vector3(-2.33f, LocalPos.y, LocalPos.z);

    }

    public void test1()
    {
        size -= 5;
    }

    public void test2()
    {
        if (huadongkuai.transform.localPosition.x < min)
        {
            huadongkuai.transform.Translate(new Vector3(0.05f * m_Right * speedup, 0, 0), Space.World);

        }
    }

    public void test3()
    {
        size += 2;
    }

    /// <summary>
    /// Every element must be assigned, because a null entry throws before the remaining ones are
    /// processed.
    /// </summary>
    void setActive(GameObject[] obj, bool mybool)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                obj[i].SetActive(mybool);
            }
        }
    }

    public GameObject[] myobj1;
    public GameObject[] closeObj1;
    /// <summary>
    /// CanBigger and Reset both set size to 20. Reset also restores limits, flags, the slider and
    /// the ruler before the scene objects appear.
    /// </summary>
    public void EnterScene()
    {
        CanBigger();
        Reset();
        setActive(myobj1, true);
        setActive(closeObj1, false);
    }

    public void BackScene()
    {
        setActive(myobj1, false);
        setActive(closeObj1, true);
        MyManager.main_window_in();

    }

    /// <summary>
    /// Puts min and max back to their starting bounds and turns off both swipe modes until
    /// something sets them again. The slider starts at x -4, inside those bounds.
    /// </summary>
    public void Reset()
    {
        var LocalPos = huadongkuai.transform.localPosition;
        huadongkuai.transform.localPosition = new Vector3(-4, LocalPos.y, LocalPos.z);
        int randomNum = UnityEngine.Random.Range(0, 2);
        coin2.SetActive(false);
        yinbi.GetComponentInChildren<MeshRenderer>().enabled = true;
        min = -2.38f;
        max = -8.0f;
        canrotate = false;
        canRotateObj = false;
        canMove = true;
        CanReset = false;
        Move.enabled = true;
        youbiaochi.transform.position = youPos;
        size = 20;
    }

    /// <summary>
    /// Applies size to the camera here because CamCtr, which normally does that, stops once canBig
    /// is false.
    /// </summary>
    public void NoBigger()
    {

            size = 20;
       

        if (m_MainCamera != null)

        {

            m_MainCamera.orthographicSize = size;

        }

        canBig = false;

    }

    public void CanBigger()
    {

        canBig = true;
        size = 20;

    }
}
