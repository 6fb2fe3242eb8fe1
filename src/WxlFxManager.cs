/*
 * Placeholder effects manager: its constructor, Start, Update and OpenFx are all empty.
 */
using UnityEngine;

/// <summary>
/// 特效管理器
/// </summary>
public class WxlFxManager : MonoBehaviour
{
    public WxlFxManager()
    {

    }
    void Start()
    {

    }


    void Update()
    {

    }

    public void OpenFx()
    {

    }
}
