using UnityEngine;

/// <summary>
/// 铣刀头旋转：canmove 为 true 时绕自身 Y 轴转动
/// </summary>
public class AssXiDaoTou_RotateCtr : MonoBehaviour
{
    //是否转动
    public bool canmove;

    void Update()
    {
        if (canmove)
        {
            //每秒 360 度
            transform.Rotate(Vector3.up * Time.deltaTime * 360f, Space.Self);
        }
    }
}
