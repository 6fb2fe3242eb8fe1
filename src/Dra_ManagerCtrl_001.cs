using UnityEngine;

public class Dra_ManagerCtrl_001
{
	public Dra_ManagerCtrl_001()
	{
	}
	/// <summary>
	/// The sound manager is set up before the camera; End tears both down in the same order.
	/// </summary>
	public static void Init(MonoBehaviour mono)
	{
		Dra_SoundManager_001.Init(mono);//初始化声音管理器 参数为 协程
		Dra_CameraManager_001.Init(mono);//在进入scene后 初始化 摄像机管理器 参数为 协程
	}
	public static void UpDate()
	{
		Dra_CameraManager_001.UpDate(); //开启摄像机手指控制
	}
	public static void Menu()
	{
		Dra_SoundManager_001.Menu(); //播放按钮
	}
	public static void End()
	{
		Dra_SoundManager_001.End();
		Dra_CameraManager_001.End();
	}
}
