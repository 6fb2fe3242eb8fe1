/// <summary>
/// UI面板栈管理器，即 UIMangerGai_shiboqi（它初始化时打印的就是 "WxlUIManger初始化"）
/// </summary>
public class WxlUIManger
{
    public static UIMangerGai_shiboqi Instance
    {
        get { return UIMangerGai_shiboqi.Instance; }
    }
}
