/*
 * Abstract component that makes subclasses implement Awake, Start and Update.
 */
using UnityEngine;

/// <summary> 输入控制基类 </summary>
public abstract class BaseInput : MonoBehaviour
{
    public abstract void Awake();

    public abstract void Start();

    public abstract void Update();
}
