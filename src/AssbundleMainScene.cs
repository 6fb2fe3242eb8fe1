/// <summary>
/// AB包里的课程主场景
/// </summary>
public class AssbundleMainScene
{
    /// <summary>
    /// 关闭课程：释放加载的AB包，回到扫描界面（由场景状态决定去哪里）
    /// </summary>
    public static void Close()
    {
        ProgressManager.Instance.DestroyAssetbundle();
        ResetSceneButton.Close();
    }
}
