/*
 * Holds static references to the scene's managers so any script can reach them through the class
 * name. Awake first clears the statics, then creates or finds each manager whose use flag is set,
 * with WxlUtil.ManagerIntance and a name string. BaseState puts the scene back to its start view
 * through those managers, and OnDestroy clears the statics again.
 */
using UnityEngine;
using DG.Tweening;
/*
 * 说明：管理器控制
 */
public class ManagerCtrlGai_shiboqi : MonoBehaviour
{
    //管理器控制
    public static ManagerCtrlGai_shiboqi ManagerCtrl;

    //可保存的管理器
    public static UIMangerGai_shiboqi2 UIManager;
    public static WxlSoundManager SoundManager;
    public static WxlCameraManager CameraManager;
    public static JieGouRenZhiManagerGai_shiboqi JieGouRenZhiManager;
    public static WxlBGManager BGManager;
    public static WxlModelManager ModelManager;
    public static WxlTipManager TipManager;
    public static WxlShadeManager ShaderManager;
    public static WxlFxManager FxManager;
    public static WxlLightManager LightManager;

    //定义使用哪个管理器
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

    //创建管理器，并初始化
    public void Awake()
    {
        WxlDebug.Debu.Log("管理器初始化", this);
        //这里加上只在编辑器的才会加上这个脚本  防止报错
        DraUtil.AutoLeft();
        //加上这句话可以解决日志跳转
        DraUtil.ChackLog();


        // Runs before the new assignments so references left by an earlier instance are cleared
        // first, but only for the managers whose flags are on here.
        Clean();

        ManagerCtrl = this;
        if (useUIManager) UIManager = WxlUtil.ManagerIntance<UIMangerGai_shiboqi2>("UIManager");
        if (useSoundManager) SoundManager = WxlUtil.ManagerIntance<WxlSoundManager>("SoundManager");
        if (useCameraManager) CameraManager = WxlUtil.ManagerIntance<WxlCameraManager>("CameraManager");
        if (useJieGouRenZhiManager) JieGouRenZhiManager = WxlUtil.ManagerIntance<JieGouRenZhiManagerGai_shiboqi>("ModelManager");
        if (useBGManager) BGManager = WxlUtil.ManagerIntance<WxlBGManager>("BGManager");
        if (useModelManager) ModelManager = WxlUtil.ManagerIntance<WxlModelManager>("ModelManager");
        if (useClassStateManager) WxlClassStateManager.Instance.Init();
        if (useTipManager) TipManager = WxlUtil.ManagerIntance<WxlTipManager>("TipManager");
        if (useShadeManager) ShaderManager = WxlUtil.ManagerIntance<WxlShadeManager>("ShaderManager");
        if (useFxManager) FxManager = WxlUtil.ManagerIntance<WxlFxManager>("FxManager");
        if (useLightManager) LightManager = WxlUtil.ManagerIntance<WxlLightManager>("LightManager");
    }

    /// <summary>
    /// 场景初始状态
    /// </summary>
    public void BaseState()
    {
        // With no arguments, ModelShow restores every recorded material and BuJianShow activates
        // every top-level part.
        if (useJieGouRenZhiManager) { JieGouRenZhiManager.ModelShow(); JieGouRenZhiManager.BuJianShow(); }
        if (useCameraManager) CameraManager.ReshGuiWei();
		if (useSoundManager) SoundManager.Stop();
        if (useClassStateManager) WxlClassStateManager.Instance.ChangeState();
        if (useTipManager) TipManager.CloseRuningTip();
    }

    //清理数据
    void Clean()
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

    /// <summary>
    /// Clearing on destroy keeps other scripts from reaching a destroyed manager through the static
    /// fields.
    /// </summary>
    public void OnDestroy()
    {
        Clean();
        WxlDebug.Debu.Log("管理器清理完成");
    }

}
