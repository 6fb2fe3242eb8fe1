/*
 * Slides a UI element into its authored anchored position from a point off to one side, each time
 * it is enabled. Start records the current position as the destination, moves the element to a
 * start point distance away, and builds a paused, reusable DOTween tween that Show restarts.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;
using DG.Tweening;

/// <summary>
/// 物体移动
/// </summary>
public class ShowObjAnimatorMove : MonoBehaviour {
    bool isInit;
    DG.Tweening.Tweener tween;

    public enum MovePosition {
        Left,
        Right,
        Up,
        Down,
    }

    public MovePosition movePosition = MovePosition.Up;   //选择运动的边界
    public float time = 1;  //移动时间
    public float distance = 2000;  //移动距离

    void Start() {

        //现在的坐标
        RectTransform rt = this.GetComponent<RectTransform>();
        Vector3 pos = rt.anchoredPosition3D;

        //根据改变的方向计算目标位置
        Vector3 pos2 = Vector3.zero;

        // One coordinate is replaced, not offset: Up with distance 2000 and authored (50,30)
        // starts at (50,2000), and Left starts at x = +2000 so it moves leftward.
        switch (movePosition) {
            case MovePosition.Left:
                pos2 = new Vector3(distance, pos.y, pos.z);
                break;
            case MovePosition.Right:
                pos2 = new Vector3(-distance, pos.y, pos.z);
                break;
            case MovePosition.Up:
                pos2 = new Vector3(pos.x, distance, pos.z);
                break;
            case MovePosition.Down:
                pos2 = new Vector3(pos.x, -distance, pos.z);
                break;
        }

        //初始化为目标位置
        rt.anchoredPosition3D = pos2;

        tween = rt.DOAnchorPos3D(pos, time, false);
        // Auto-kill off keeps the tween after it finishes so Restart can replay it; pausing stops
        // it running before Show.
        tween.SetAutoKill(false);
        tween.Pause();
        isInit = true;
        Show();
    }

    /// <summary>
    /// On the first enable this runs before Start while isInit is false, so the first play comes
    /// from Start's own Show call.
    /// </summary>
    void OnEnable() {
        Show();
    }

    void Show() {
        if (isInit) {
            tween.Restart(true);
        }
    }

}
