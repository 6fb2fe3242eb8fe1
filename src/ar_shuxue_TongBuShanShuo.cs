/*
 * Finds every ar_shuxue_ShanShuoAndEvent on this object and its children, then calls Shan on each
 * to start them together or Ting to stop them together.
 */
using UnityEngine;

/// <summary>
/// 同步闪烁：子物体上的所有 ar_shuxue_ShanShuoAndEvent 一起闪烁，一起停止并还原颜色
/// </summary>
public class ar_shuxue_TongBuShanShuo : MonoBehaviour
{
    /// <summary>
    /// 一起闪烁
    /// </summary>
    public void Shan()
    {
        // The search is repeated on each call, so components added later are included and inactive
        // ones are skipped.
        ar_shuxue_ShanShuoAndEvent[] all = GetComponentsInChildren<ar_shuxue_ShanShuoAndEvent>();
        for (int i = 0; i < all.Length; i++)
        {
            all[i].Shan();
        }
    }

    /// <summary>
    /// 停止闪烁，关掉红色，还原颜色
    /// </summary>
    public void StopCloseRed()
    {
        ar_shuxue_ShanShuoAndEvent[] all = GetComponentsInChildren<ar_shuxue_ShanShuoAndEvent>();
        for (int i = 0; i < all.Length; i++)
        {
            all[i].Ting();
        }
    }
}
