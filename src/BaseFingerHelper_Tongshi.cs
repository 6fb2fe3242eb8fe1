/// <summary>
/// 同时的相对性场景的手指助手，与 BaseFingerHelper 相同
/// </summary>
public class BaseFingerHelper_Tongshi : BaseFingerHelper
{
}
