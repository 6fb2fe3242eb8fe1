/// <summary>
/// 管理器控制中心，即 WxlManagerCtrl（Renvoza 是 Wxl 库的旧名）
/// </summary>
public class RenvozaManagerCtrl
{
    /// <summary>
    /// 相机管理器
    /// </summary>
    public static WxlCameraManager CameraManager
    {
        get { return WxlManagerCtrl.CameraManager; }
    }
}
