/// <summary>
/// 枚举定义，以及当前所处的场景状态
/// </summary>
public class EnumDefine
{
    /// <summary>
    /// 屏幕适配方式：调整相机显示区域，或调整相机宽高比
    /// </summary>
    public enum ScreenAdjustT
    {
        Rect,
        Scale
    }

    /// <summary>
    /// 场景状态：从AR扫描主场景进入，只加载AR场景，测试状态（直接从启动界面或课程场景开始）
    /// </summary>
    public enum SceneState
    {
        MainScene,
        OnlyLoadARScene,
        Test
    }

    /// <summary>
    /// 扫描场景启动时设置；没有经过扫描场景时为测试状态
    /// </summary>
    static SceneState m_SceneState = SceneState.Test;

    /// <summary>
    /// Stays Test until a scan scene's Start calls SetSceneState: ARScanMainScene sets MainScene
    /// and ARScanInitScene sets OnlyLoadARScene. The static value then holds until the next such
    /// call.
    /// </summary>
    public static SceneState GetSceneState()
    {
        return m_SceneState;
    }

    public static void SetSceneState(SceneState m_State)
    {
        m_SceneState = m_State;
    }
}
