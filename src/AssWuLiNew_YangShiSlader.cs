/*
 * Binds the Scrollbar on this object to a rotation display. Each value change P, from 0 to 1,
 * turns zhenzhi by P*360 degrees about z and turns RotateJingPian the opposite way from a
 * 90-degree offset. It also sets Guangban's colour and alpha through the curve chosen for myChar.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_YangShiSlader : MonoBehaviour
{
    Scrollbar myScroll;
    public Image Guangban;
    //滚轮的值
    float ratio;
    //查看当前种类
    public LineCharacter myChar;

    public GameObject RotateJingPian;
    public Transform zhenzhi;

    void Awake()
    {
        myScroll = GetComponent<Scrollbar>();
        
    }
    void Start()
    {
        myScroll.onValueChanged.AddListener((float P) =>
        {
            CanCulate(myChar, out ratio, P);
            print("参数为："+P);
            zhenzhi.localEulerAngles =new Vector3(0f, 0f, P * 360);
            RotateJingPian.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -P * 360 +90));
        });
    }

    // character param input don't incline ,output have change;
    void CanCulate(LineCharacter myChar, out float p, float value)
    {
        switch (myChar)
        {
            // Each case fixes the colour, and only the alpha follows the curve. Any other myChar
            // leaves Guangban unchanged.
            case LineCharacter.PianZhenGuang:
                p = CaCulateOne(value);
                Guangban.color = new Color(1, 1, 0, p);
                break;
            case LineCharacter.XianPianZhenGuang:
                p = CaCulateTwo(value);
                Guangban.color = new Color(1, 0, 0, p);
                break;
            case LineCharacter.ZiRanGuang:
                p = CaCulateThree(value);
                Guangban.color = new Color(1, 1, 1, p);
                break;
            default:
                p = value;
                break;
        }
    }

    /// <summary>
    /// Piecewise alpha: 1 at P=0, 0 at 0.25, 1 at 0.5, 0 at 0.75 and 1 again at 1.
    /// </summary>
    float CaCulateOne(float value)// 将会在 0 0。25 0。5 0。75 1 变化
    {
        if (value < 0.25f)
        {
            return 1 - 4 * value;
        }
        else if (value < 0.5f)
        {
            return 4 * value - 1;
        }
        else if (value < 0.75f)
        {
            // Example: 0.6 lands here, giving 3 - 2.4 = 0.6.
            return 3 - 4 * value;
        }
        else
        {
            return 4 * value - 3;
        }
    }

    // 这里设置最小阈值
    float CaCulateTwo(float value)// 将会在 0 0。25 0。5 0。75 1 变化
    {
        if (value < 0.25f)
        {
            return Mathf.Clamp(1 - 4 * value, 0.2f, 1);
        }
        else if (value < 0.5f)
        {
            return Mathf.Clamp(2 - 4 * value, 0.2f, 1);
        }
        else if (value < 0.75f)
        {
            return Mathf.Clamp(3 - 4 * value, 0.2f, 1);
        }
        else
        {
            return Mathf.Clamp(4 - 4 * value, 0.2f, 1);
        }
    }

    float CaCulateThree(float value)// 将会在 0 0。25 0。5 0。75 1 变化
    {
        return 1;
    }

    void Update()
    {

    }
}
