using UnityEngine;

/// <summary>
/// 动画事件转发：动画里的事件调用 OnAttack，再通知 attackHandler 上登记的方法
/// </summary>
public class AssWuliNew_anim0103_AnimationEventBehaviour : MonoBehaviour
{
    //定义委托类型
    public delegate void AttackHandler();
    //动画事件到达时要执行的方法
    public event AttackHandler attackHandler;

    /// <summary>
    /// 动画事件调用
    /// </summary>
    public void OnAttack()
    {
        if (attackHandler != null)
        {
            attackHandler();
        }
    }
}
