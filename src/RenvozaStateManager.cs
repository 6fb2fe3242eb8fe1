/// <summary>
/// 状态管理器，即 WxlStateManager（Renvoza 是 Wxl 库的旧名；Init、添加状态、End）
/// </summary>
public class RenvozaStateManager
{
    public static WxlStateManager Instance
    {
        get { return WxlStateManager.Instance; }
    }
}
