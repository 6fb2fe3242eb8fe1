/// <summary>
/// 同时的相对性场景的视角助手，与 LookObjHelper 相同（SetCanDo、SetGuiWei、CameraHoming）
/// </summary>
public class LookObjHelperandMove : LookObjHelper
{
}
