/// <summary>
/// 相机控制，同 AssDianGongDianZi_CameraCtrGai
/// </summary>
public class AssWuLiNew_CameraCtrGai : AssDianGongDianZi_CameraCtrGai
{
}
