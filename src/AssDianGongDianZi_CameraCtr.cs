/// <summary>
/// 相机控制，改版 AssDianGongDianZi_CameraCtrGai 与它相同
/// </summary>
public class AssDianGongDianZi_CameraCtr : AssDianGongDianZi_CameraCtrGai
{
}
