/*
 * Sets up the scene's managers and publishes them as static fields for the other scripts. Awake
 * puts up a black full-screen panel that a coroutine hides one frame later, and clears the static
 * references this controller's flags cover. It then creates each manager whose use flag is set
 * through WxlUtil.ManagerIntance. BaseState returns the enabled managers to their starting
 * display, and OnDestroy clears the statics again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WxlManagerCtrl : MonoBehaviour
{
	#region 实例化
	/// <summary>
	/// Static and assigned in Awake, so other scripts reach the managers through them;
	/// WxlCameraManager calls ModelManager this way.
	/// </summary>
	public static WxlManagerCtrl ManagerCtrl;
	public static WxlUIManager UIManager;
	public static WxlSoundManager SoundManager;
	public static WxlCameraManager CameraManager;
	public static WxlJieGouRenZhiManager JieGouRenZhiManager;
	public static WxlBGManager BGManager;
	public static WxlModelManager ModelManager;
	public static WxlTipManager TipManager;
	public static WxlShadeManager ShaderManager;
	public static WxlFxManager FxManager;
	public static WxlLightManager LightManager;
	#endregion

	#region 创建类开关
	/// <summary>
	/// 创建对象开关
	/// </summary>
	public bool useUIManager;
	public bool useSoundManager;
	public bool useCameraManager;
	public bool useJieGouRenZhiManager;
	public bool useBGManager;
	public bool useModelManager;
	public bool useClassStateManager;
	public bool useTipManager;
	public bool useShadeManager;
	public bool useFxManager;
	public bool useLightManager;
	#endregion

	public WxlManagerCtrl()
	{

	}

	public void Awake()
	{
		WxlDebug.Debu.Log("管理器初始化", this);
		DraUtil.AutoLeft();
		DraUtil.ChackLog();
		BlackScreen1Show();
		// Clean uses this controller's flags, so only the fields whose flag is set are cleared
		// before being assigned again.
		Clean();
		ManagerCtrl = this;

		if (useUIManager) UIManager = WxlUtil.ManagerIntance<WxlUIManager>("UIManager");
		if (useSoundManager) SoundManager = WxlUtil.ManagerIntance<WxlSoundManager>("SoundManager");
		if (useCameraManager) CameraManager = WxlUtil.ManagerIntance<WxlCameraManager>("CameraManager");
		// The structure manager is requested under the same name as the model manager.
		if (useJieGouRenZhiManager) JieGouRenZhiManager = WxlUtil.ManagerIntance<WxlJieGouRenZhiManager>("ModelManager");
		if (useBGManager) BGManager = WxlUtil.ManagerIntance<WxlBGManager>("BGManager");
		if (useModelManager) ModelManager = WxlUtil.ManagerIntance<WxlModelManager>("ModelManager");
		if (useClassStateManager) WxlClassStateManager.Instance.Init();
		if (useTipManager) TipManager = WxlUtil.ManagerIntance<WxlTipManager>("TipManager");
		if (useShadeManager) ShaderManager = WxlUtil.ManagerIntance<WxlShadeManager>("ShaderManager");
		if (useFxManager) FxManager = WxlUtil.ManagerIntance<WxlFxManager>("FxManager");
		if (useLightManager) LightManager = WxlUtil.ManagerIntance<WxlLightManager>("LightManager");
	}
	public void BaseState()
	{
		// ModelShow with no name restores the recorded materials, and BuJianShow with no name
		// shows every part.
		if (useJieGouRenZhiManager) { JieGouRenZhiManager.ModelShow(); JieGouRenZhiManager.BuJianShow(); }
		if (useCameraManager) CameraManager.ReshGuiWei();
		if (useSoundManager) SoundManager.Stop();
		// With no name, ChangeState exits the running state and leaves none running.
		if (useClassStateManager) WxlClassStateManager.Instance.ChangeState();
		if (useTipManager) TipManager.CloseRuningTip();
	}


	/// <summary>
	/// 清理实例化类
	/// </summary>
	private void Clean()
	{
		ManagerCtrl = null;

		if (useUIManager) UIManager = null;
		if (useSoundManager) SoundManager = null;
		if (useCameraManager) CameraManager = null;
		if (useJieGouRenZhiManager) JieGouRenZhiManager = null;
		if (useBGManager) BGManager = null;
		if (useModelManager) ModelManager = null;
		if (useClassStateManager) WxlClassStateManager.CleanInstance();
		if (useTipManager) TipManager = null;
		if (useShadeManager) ShaderManager = null;
		if (useFxManager) FxManager = null;
		if (useLightManager) LightManager = null;
	}

	public void OnDestroy()
	{
		Clean();
		WxlDebug.Debu.Log("管理器清理完成");
	}

	#region 黑屏解除
	/// <summary>
	/// 黑屏1展现
	/// </summary>
	private void BlackScreen1Show()
	{
		// The panel needs this Canvas path; if the path is missing, no black screen is created.
		if (GameObject.Find("GameLoop/UIManager/UI/CanvasMenuCtr") != null)
		{
			StartCoroutine(CloseBlack(blackPanel()));
		}
	}

	/// <summary>
	/// 黑屏创建
	/// </summary>
	private GameObject blackPanel()
	{
		GameObject FatherPanel = GameObject.Find("GameLoop/UIManager/UI/CanvasMenuCtr");
		GameObject blackPanel = new GameObject("blackScreen");
		blackPanel.transform.SetParent(FatherPanel.transform);
		Image blackImage = blackPanel.AddComponent<Image>();
		blackImage.color = Color.black;
		RectTransform blackRect = blackImage.GetComponent<RectTransform>();
		blackRect.anchoredPosition3D = Vector3.zero;
		// A zero size with anchors running from 0 to 1 stretches the panel over its whole parent.
		blackRect.sizeDelta = Vector2.zero;
		blackRect.anchorMax = Vector2.one;
		blackRect.anchorMin = Vector2.zero;
		blackRect.pivot = new Vector2(0.5f, 0.5f);

		return blackPanel;
	}

	/// <summary>
	/// 黑屏解除
	/// </summary>
	private IEnumerator CloseBlack(GameObject obj)
	{
		// Keeps the panel up for one frame, then deactivates it rather than destroying it.
		yield return null;
		if (obj != null) obj.SetActive(false);
	}
	#endregion
}
