using UnityEngine;

/// <summary>
/// 物理实验物体基类
/// </summary>
public abstract class RenvozaWLSYObj : MonoBehaviour
{
    /// <summary>
    /// 接收数据
    /// </summary>
    public abstract void GetMessage(string data);
}
