/// <summary>
/// 点击响应，同 AssWeiFenDianLu_OnClickRespond
/// </summary>
public class AssWuLiNew_OnClickRespond : AssWeiFenDianLu_OnClickRespond
{
}
