/*
 * Leaves the current AR view by reloading a scan scene. Close and CloseForLua branch on
 * EnumDefine's scene state. MainScene leads to CloseToScan, which also closes
 * DuanDianXuChuanManager and loads ARScanMainScene. OnlyLoadARScene leads to CloseOnlyAss, which
 * loads ARScanInitScene. Any other state quits the application. Each close method clears
 * TheGlobalDataManager.matchPicName, stores the target name in GlobalData.m_ResetSceneName and
 * sets the ARScanInitScene send state before calling ResetScene.LoadLevel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RENVOZALibs;

/// <summary>
/// 重置SceneButton
/// </summary>
public class ResetSceneButton : MonoBehaviour
{

     Button m_EnterResetSceneBtn;
    void Start()
    {
        m_EnterResetSceneBtn = this.gameObject.GetComponent<Button>();
        if (m_EnterResetSceneBtn != null)
        {     
            m_EnterResetSceneBtn.onClick.AddListener(delegate
            {
                Debuger.Log("点击退出按钮成功");
                Close();
            });
        }
    }

    /// <summary>
    /// 通用退出按钮，回到扫描界面
    /// </summary>
    public static void Close() {
        ChangePatth(delegate {
            CloseToScan();
        }, delegate
        {
            CloseOnlyAss();
        });
    }

    /// <summary>
    /// Instance counterpart of the static Close, with the same branching.
    /// </summary>
    public void CloseForLua() {
        ChangePatth(delegate {
            CloseToScan();
        }, delegate
        {
            CloseOnlyAss();
        });
    }

    /// <summary>
    /// m_Do1 runs for MainScene and m_Do2 for OnlyLoadARScene; the scene state may be read twice.
    /// </summary>
    public static void ChangePatth(Action m_Do1, Action m_Do2) {
        if (EnumDefine.GetSceneState() == EnumDefine.SceneState.MainScene)
        {
            m_Do1();
        }
        else if (EnumDefine.GetSceneState() == EnumDefine.SceneState.OnlyLoadARScene)
        {
            m_Do2();
        }
        else
        {
            Debug.Log("测试状态直接退出");
            Application.Quit();
        }       
    }

    //关闭到退出扫描成功
    public static void CloseToScan() {   
        QingShaoDeng.SetCanClose();
        TheGlobalDataManager.matchPicName = string.Empty;
        GlobalData.m_ResetSceneName = "ARScanMainScene";
        //断点传输的关闭
        DuanDianXuChuanManager.Instance.Close();
        ARScanInitScene.SetSendState(1);
        ResetScene.LoadLevel(GlobalData.m_ResetSceneName, true);
        Debug.Log("关闭到退出到扫描界面");
    }

    public static void CloseOnlyAss() {    
       TheGlobalDataManager.matchPicName = string.Empty;
       ARScanInitScene.OutShowText();
       GlobalData.m_ResetSceneName = "ARScanInitScene";
       ARScanInitScene.SetSendState(1);
       ResetScene.LoadLevel(GlobalData.m_ResetSceneName, true);
       Debug.Log("关闭到OnlyAss");
    }

    /// <summary>
    /// Same steps as CloseOnlyAss, but passes false instead of true to LoadLevel.
    /// </summary>
    public static void ArMainClose()
    {
        TheGlobalDataManager.matchPicName = string.Empty;
        ARScanInitScene.OutShowText();
        GlobalData.m_ResetSceneName = "ARScanInitScene";
        ARScanInitScene.SetSendState(1);
        ResetScene.LoadLevel(GlobalData.m_ResetSceneName, false);
    }

    /// <summary>
    /// Uses send state 2 and calls Kong instead of OutShowText, loading ARScanInitScene with false.
    /// </summary>
    public static void CloseToMoveNoSendOut()
    {
        TheGlobalDataManager.matchPicName = string.Empty;
        ARScanInitScene.Kong();
        GlobalData.m_ResetSceneName = "ARScanInitScene";
        ARScanInitScene.SetSendState(2);
        ResetScene.LoadLevel(GlobalData.m_ResetSceneName, false);
    }    
}
