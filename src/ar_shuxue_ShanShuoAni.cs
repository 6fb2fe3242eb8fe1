/// <summary>
/// 闪烁物体，同 ar_shuxue_ShanShuoAndEvent
/// </summary>
public class ar_shuxue_ShanShuoAni : ar_shuxue_ShanShuoAndEvent
{
}
