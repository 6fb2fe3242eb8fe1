/// <summary>
/// 状态接口，由 WxlClassStateManager 切换
/// </summary>
public interface IWxlStateBase
{
    /// <summary>
    /// 进入状态
    /// </summary>
    void OnEnter();

    /// <summary>
    /// 退出状态
    /// </summary>
    void OnExit();
}
