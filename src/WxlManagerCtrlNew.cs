/*
 * Keeps one static reference per manager so other code can reach it through this type. Only the
 * managers whose use flag is set in the inspector are created. Awake clears the statics, records
 * this instance as ManagerCtrl, then creates each enabled manager through WxlUtil.ManagerIntance
 * with a name string. BaseState returns the enabled managers to their initial state, and OnDestroy
 * clears the statics again. A manager whose flag is off is neither created nor cleared here.
 */
using UnityEngine;
using WxlDebug;

/// <summary>
/// 管理器控制中心单例
/// </summary>
public class WxlManagerCtrlNew : MonoBehaviour
{
    /// <summary>
    /// 管理器控制中心
    /// </summary>
    public static WxlManagerCtrlNew ManagerCtrl;
    /// <summary>
    /// UI管理器
    /// </summary>
    public static WxlUIManager UIManager;
    /// <summary>
    /// 音频管理器
    /// </summary>
    public static WxlSoundManager SoundManager;
    /// <summary>
    /// 相机管理器
    /// </summary>
    public static WxlCameraManager CameraManager;
    /// <summary>
    /// 结构认知管理器
    /// </summary>
    public static WxlJieGouRenZhiManager JieGouRenZhiManager;
    /// <summary>
    /// 背景管理器
    /// </summary>
    public static WxlBGManager BGManager;
    /// <summary>
    /// 模型管理器
    /// </summary>
    public static WxlModelManager ModelManager;
    /// <summary>
    /// 提示管理器
    /// </summary>
    public static WxlTipManager TipManager;
    /// <summary>
    /// 修改材质管理器
    /// </summary>
    public static WxlShadeManager ShaderManager;
    /// <summary>
    /// 特效管理器
    /// </summary>
    public static WxlFxManager FxManager;
    /// <summary>
    /// 光照强度管理器
    /// </summary>
    public static WxlLightManager LightManager;
    /// <summary>
    /// 是否启用UI管理器
    /// </summary>
    public bool useUIManager;
    /// <summary>
    /// 是否启用音频管理器
    /// </summary>
    public bool useSoundManager;
    /// <summary>
    /// 是否启用相机管理器
    /// </summary>
    public bool useCameraManager;
    /// <summary>
    /// 是否启用认知模型管理器
    /// </summary>
    public bool useJieGouRenZhiManager;
    /// <summary>
    /// 是否启用背景管理器
    /// </summary>
    public bool useBGManager;
    /// <summary>
    /// 是否启用模型管理器
    /// </summary>
    public bool useModelManager;
    /// <summary>
    /// 是否启用教学功能状态记录器
    /// </summary>
    public bool useClassStateManager;
    /// <summary>
    /// 是否启用提示管理器
    /// </summary>
    public bool useTipManager;
    /// <summary>
    /// 是否启用修改材质管理器
    /// </summary>
    public bool useShadeManager;
    /// <summary>
    /// 是否启用特效管理器
    /// </summary>
    public bool useFxManager;
    /// <summary>
    /// 是否启用光照管理器
    /// </summary>
    public bool useLightManager;
    /// <summary>
    /// 管理器初始化
    /// </summary>
    public void Awake()
    {
        Debu.Log("管理器初始化", this);
        DraUtil.AutoLeft();
        DraUtil.ChackLog();
        // Clearing before assigning drops references left by an earlier instance with the same
        // flags.
        Clean();
        ManagerCtrl = this;

        if (useUIManager)
        {
            UIManager = WxlUtil.ManagerIntance<WxlUIManager>("UIManager");
        }
        if (useSoundManager)
        {
            SoundManager = WxlUtil.ManagerIntance<WxlSoundManager>("SoundManager");
        }
        if (useCameraManager)
        {
            CameraManager = WxlUtil.ManagerIntance<WxlCameraManager>("CameraManager");
        }

        if (useJieGouRenZhiManager)
        {
            JieGouRenZhiManager = WxlUtil.ManagerIntance<WxlJieGouRenZhiManager>("ModelManager");
        }

        if (useBGManager)
        {
            BGManager = WxlUtil.ManagerIntance<WxlBGManager>("BGManager");
        }

        if (useModelManager)
        {
            ModelManager = WxlUtil.ManagerIntance<WxlModelManager>("ModelManager");
        }

        if (useClassStateManager)
        {
            // The class-state manager is its own singleton, initialised in place rather than
            // stored in a field here.
            WxlClassStateManager.Instance.Init();
        }

        if (useTipManager)
        {
            TipManager = WxlUtil.ManagerIntance<WxlTipManager>("TipManager");
        }

        if (useShadeManager)
        {
            ShaderManager = WxlUtil.ManagerIntance<WxlShadeManager>("ShaderManager");
        }

        if (useFxManager)
        {
            FxManager = WxlUtil.ManagerIntance<WxlFxManager>("FxManager");
        }
        if (useLightManager)
        {
            LightManager = WxlUtil.ManagerIntance<WxlLightManager>("LightManager");
        }
    }

    /// <summary>
    /// 统一管理器让他们回到初始化状态
    /// </summary>
    public void BaseState()
    {
        // Only managers whose flag is set are reset, in this order: model, camera, sound, class
        // state, tips.
        if (useJieGouRenZhiManager)
        {
            // Restores the original materials, then reactivates every model part.
            JieGouRenZhiManager.ModelShow(null);
            JieGouRenZhiManager.BuJianShow(null);
        }

        if (useCameraManager)
        {
            CameraManager.ReshGuiWei();
        }

        if (useSoundManager)
        {
            SoundManager.Stop();
        }
        if (useClassStateManager)
        {
            WxlClassStateManager.Instance.ChangeState();
        }
        if (useTipManager)
        {
            TipManager.CloseRuningTip();
        }
    }

    private void Clean()
    {
        // ManagerCtrl is cleared every time; each other static is cleared only while its flag is
        // set.
        ManagerCtrl = null;
        if (useUIManager)
        {
            UIManager = null;
        }
        if (useSoundManager)
        { SoundManager = null; }
        if (useCameraManager)
        { CameraManager = null; }

        if (useJieGouRenZhiManager)
        {
            JieGouRenZhiManager = null;
        }

        if (useBGManager)
        {
            BGManager = null;
        }

        if (useModelManager)
        {
            ModelManager = null;
        }

        if (useClassStateManager)
        {
            WxlClassStateManager.CleanInstance();
        }
        if (useTipManager)
        {
            TipManager = null;
        }
        if (useShadeManager)
        {
            ShaderManager = null;
        }

        if (useFxManager)
        {
            FxManager = null;
        }
        if (useLightManager)
        {
            LightManager = null;
        }
    }

    /// <summary>
    /// Uses the flags as they are now, so statics for disabled managers are left untouched.
    /// </summary>
    public void OnDestroy()
    {
        Clean();
        Debu.Log("管理器清理完成");
    }
}
