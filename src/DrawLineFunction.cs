/*
 * Declares the IFunction lifecycle of init, start, per-frame update and end, with DrawLineFunction
 * implementing all four as empty methods.
 */
using UnityEngine;

public interface IFunction
{
    void TheInit();//初始化
    void TheStart();//开始
    void TheUpdate();//每帧更新
    void TheEnd();//结束
}


public class DrawLineFunction : MonoBehaviour, IFunction{

    public void TheInit()
    {

    }

    public void TheStart()
    {

    }

    public void TheUpdate()
    {

    }

    public void TheEnd()
    {

    }
}
