/// <summary>
/// 动画事件转发，同 AssWuliNew_anim0103_AnimationEventBehaviour
/// </summary>
public class anim0103_AnimationEventBehaviour : AssWuliNew_anim0103_AnimationEventBehaviour
{
}
