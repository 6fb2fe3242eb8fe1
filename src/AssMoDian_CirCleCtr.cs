/*
 * Turns a one-finger drag into a dial value. Each frame the touch's direction from a fixed pivot,
 * (1920, 0) or (Width, 0), sets the pointer image's rotation and CurveNum, which drives myCurve's
 * fill and DaoDianGouDao's x scale. Drags only count while LookObjHelper_MoDian.m_CtrlCanDo is
 * false: a press on the object named xuanzhuan clears it and releasing that press sets it again,
 * so the dial and the camera do not both react.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class AssMoDian_CirCleCtr : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    Vector2 myIma;
    Vector2 deltapos;
    Vector2 vecnor;

    public Image Caozuo;
    public Image zhizhen;

    float fillAmountValue;

    public Camera m_MainCamera;
    public float Width;
    public bool isScreenPitch = false;
    public Text mytext;
    public Text mytext2;
    float CurveNum;
    public Image myCurve;
    public GameObject DaoDianGouDao;
    public bool isTest = false;
    // Use this for initialization
    void Start()
    {
        if (!isScreenPitch)
        {
            myIma = new Vector2(1920, 0);
        }
        else
        {
            myIma = new Vector2(Width, 0);
        }
    }
    void OnEnable()
    {
        CurveNum = 1;
    }
    void ChangeValueTwo()
    {
        if (Input.touchCount > 0)
            GetDeltaPos(myIma, (Input.GetTouch(0).position));//得到偏移向量      

        // y must be non-zero for the x/y ratio; a touch exactly on the pivot gives a zero vector
        // and is skipped.
        if (deltapos.y != 0 && Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved&&!LookObjHelper_MoDian.m_CtrlCanDo)
            {
                print("指针的数值2是" + (-Mathf.Atan(deltapos.x / deltapos.y) * 60 - 90));
                zhizhen.rectTransform.localEulerAngles = new Vector3(0, 0, -Mathf.Atan(deltapos.x / deltapos.y) * 60 - 90);
                mytext.text = (deltapos.x / deltapos.y).ToString();
                mytext2.text = (Mathf.Atan(deltapos.x / deltapos.y) * 60 + 90).ToString();
                // Atan lies in (-π/2, π/2), so num runs from about -0.05 to 2.15; e.g. x/y = 1
                // gives (0.785·2/3 + 1)·1.05 ≈ 1.60.
                float num = (Mathf.Atan(deltapos.x / deltapos.y) * 2 / 3 + 1) * 1.05f;
               CurveNum = ShuJuChuLi(num);
            }
        }


    }

    /// <summary>
    /// Snaps values below 0.05 to 0 and the open range 0.95 to 1.05 to 1; other values pass
    /// through, so results above 1 are kept.
    /// </summary>
    private float ShuJuChuLi(float Num)
    {

        if (Num < 0.05f)
        {
            Num = 00;
        }else if (Num > 0.95f && Num < 1.05f)
        {
            Num = 1;
        }
        return Num;
    }
    private void GetDeltaPos(Vector2 vec, Vector2 vec2)
    {

        vecnor = new Vector2(-vec.x + vec2.x, -vec.y + vec2.y);


        // Only direction matters: the offset is normalized and scaled to length 300.
        deltapos = new Vector2((vecnor.normalized.x) * 300, (vecnor.normalized.y) * 300);

    }
    // Update is called once per frame
    void Update()
    {
        if (myCurve)
        {
            myCurve.fillAmount = CurveNum;
        }
        if (DaoDianGouDao)
        {
            // x scale goes from 0.09 at CurveNum 0 to 0.01 at CurveNum 1.
            DaoDianGouDao.transform.localScale = new Vector3(0.08f*(1- CurveNum)+0.01f, 0.4f, 0.4f);
        }
        ChangeValueTwo();
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // Camera control is released if the press started on the object named xuanzhuan,
        // wherever the finger is lifted.
        if (eventData.pointerPressRaycast.gameObject != null && eventData.pointerPressRaycast.gameObject.name == "xuanzhuan")
        {
            LookObjHelper_MoDian.SetCanDo(true);
            mytext.text = "手指离开了旋转圈";
            Debug.Log("1");
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.pointerEnter != null&&eventData.pointerEnter.name=="xuanzhuan")
        {
            LookObjHelper_MoDian.SetCanDo(false);
            mytext.text = "手指进入了旋转圈";
            Debug.Log("2");
        }
    }
}
