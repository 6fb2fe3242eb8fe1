/*
 * Sets Screen.orientation once in Awake from the inspector choice, defaulting to landscape left;
 * later changes to the field have no effect.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;

/// <summary>
/// 控制屏幕旋转
/// </summary>
public class ScreenRoationCtrl : MonoBehaviour {

    public ScreenState screen = ScreenState.LandscapeLeft;
    /// <summary>
    /// Each value maps to the ScreenOrientation of the same name in Awake.
    /// </summary>
    public enum ScreenState {
        Portrait = 0,  //竖直状态
        LandscapeLeft = 1,   //水平状态
    }

    void Awake() {
        switch (screen) {
            case ScreenState.Portrait:
                Screen.orientation = ScreenOrientation.Portrait;
                break;
            case ScreenState.LandscapeLeft:
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                break;
        }
    }

}
