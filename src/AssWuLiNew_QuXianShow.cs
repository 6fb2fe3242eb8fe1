/*
 * Shows a circular dial whose value yDis wraps within 0 to under 100. Vertical one-finger swipes
 * on the left edge of the screen step it by MoveDetal. Each step updates the fill image, a degree
 * label at 3.6 degrees per unit, and the handle's y position. OnEnable resets the value to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_QuXianShow : MonoBehaviour
{
    //滚轮回归按钮
    public Scrollbar myScroll;
    public Transform quxian;
    public Text dushu;
    float num = 0;
    float value;
    float x, y;
    Vector3 pos;
    public Transform handle;    //滑块
    float yDis;     //滑块坐标y值
    public float MoveDetal = 2f; //滑动量

    private void Start()
    {
        pos = handle.transform.localPosition;    //初始化滑块的位置
        Debug.Log("位置是"+ ZhengShu(303));
        Debug.Log("位置是" + ZhengShu(-390));

        Vector3 myvector = this.transform.eulerAngles;

        x = myvector.y;
        y = myvector.x;
    }


    private void OnEnable()
    {
        yDis = 0;
        yDis = ZhengShu(yDis);
        quxian.GetComponent<Image>().fillAmount = yDis / 100;
        dushu.text = (yDis * 3.6f).ToString("f0")+"°";
        print("yDis" + yDis);
        print("dushu.text" + dushu.text);

        print("点击了重启");




    }
    void Update()
    {
        Ctr();
    }

    void Ctr()
    {
        // Only a single moving touch counts, and its direction is read from the Mouse X and Mouse
        // Y axes, not from the touch delta.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))
                {
                    case "left":
                        break;
                    case "right":
                        break;
                    case "up":

                        // Touch x is in screen pixels from the left, so only swipes within the
                        // leftmost 300 pixels turn the dial. Horizontal swipes do nothing.
                        if (Input.GetTouch(0).position.x< 300)
                        {
                            UP();
                        }
                        break;
                    case "down":
                        if (Input.GetTouch(0).position.x < 300)

                        {
                            Down();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    public void UP()
    {
        // Example with MoveDetal 2: yDis 99 becomes 101 and wraps to 1, so the fill is 0.01 and
        // the label reads 4°.
        yDis += MoveDetal;
        yDis = ZhengShu(yDis);
        quxian.GetComponent<Image>().fillAmount = yDis / 100;
        dushu.text = (yDis * 3.6f).ToString("f0") + "°";
        handle.transform.localPosition = new Vector3(0, yDis, 0);
        Debug.Log("度数是" + yDis);
    }
    public void Down()
    {
        // Example: yDis 1 minus 2 gives -1, which wraps to 99 and shows 356°.
        yDis -= MoveDetal;
        yDis = ZhengShu(yDis);
        quxian.GetComponent<Image>().fillAmount = yDis / 100;
        dushu.text = (yDis * 3.6f).ToString("f0") + "°";
        handle.transform.localPosition = new Vector3(0, yDis, 0);
        Debug.Log("度数是" + yDis* 3.6f);
    }
    /// <summary>
    /// Wraps any value into [0, 100) by recursion: negatives get 100 added, and values from 100 up
    /// lose 100 per step in jianShu. For example, 303 gives 3, and -390 gives 10 after four
    /// additions. Recursion depth grows with the distance from the range.
    /// </summary>
    float ZhengShu(float t)
    {
        if (t>=0)
        {
            if (t < 100)
            {
                return t;
            }
            else
            {
                return jianShu(t);
            }
        }
        else
        {
            t = t + 100;
            return ZhengShu(t);
        }
    }
    float jianShu(float t)
    {
        if (t < 100)
        {
            return t;
        }
        else
        {
            t = t - 100;
            return jianShu(t);
        }
    }

    /// <summary>
    /// Picks the dominant axis. Equal magnitudes, including no movement, return null, which the
    /// switch sends to default.
    /// </summary>
    string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))  //水平滑动
        {
            if (x < 0)  //向左滑动
            {
                return "left";
            }
            else if (x > 0)   //向右滑动、 
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))  //垂直滑动
        {
            if (y < 0)   //向下滑动
            {
                return "down";
            }
            else if (y > 0)   //向上滑动
            {
                return "up";
            }
        }
        return null;
    }
}
