using System;

/// <summary>
/// 防爆计时器：CanDo 时做一次事件，之后 time 秒内不再做
/// </summary>
public class FangBaoTimer : FangbaoHelper
{
    Action m_ToDo;

    /// <summary> 设置间隔时间和事件 </summary>
    public void Init(float time, Action toDo)
    {
        m_FangBaoTime = time;
        m_ToDo = toDo;
    }

    /// <summary> 请求做一次事件 </summary>
    public void CanDo()
    {
        Do(m_ToDo);
    }

    void Update()
    {
        TheUpdate();
    }
}
