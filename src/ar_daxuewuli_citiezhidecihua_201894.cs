/*
 * Lets the user drag and pinch an image panel and then restore it. Single-finger gestures call
 * FxManager.ImageMove with code 1 for up, 2 for down, 3 for left and 4 for right, and pinches call
 * FxManager.ImageScale with 1 for max and 2 for mix. Any gesture hides the back button and title.
 * The reset button shows them again and puts the panel back at its starting anchored position at
 * scale 0.7. While the animation control is pressed, single-finger moves are turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_daxuewuli_citiezhidecihua_201894 : MonoBehaviour
{
    //本物体
    public GameObject imagePanel;
    //本物体原始位置
    Vector3 baseImagePosition;
    //本物体重置按钮
    public Button reshImageBtn;
    //返回按钮
    public GameObject backBtn;
    //标题
    public GameObject title;
    //单指形为
    DraSingleFingerLRUD tempFinger;
    //双指形为
    DraTwoFingerZoom twoFinger;

    //播放条
    public Scrollbar progress;
    //新加的
    public Dra_AnimatorCtrl_001 aniCtrl;

    //其他显示存在
    bool otherIsShow = true;

    void Awake()
    {
        FxManager.DebuEnter();
        FxManager.ScreenRoation(2);
        WxlDebug.Debu.Log("大学物理实验 磁铁质的磁化");

        tempFinger = GetComponent<DraSingleFingerLRUD>();
        twoFinger = GetComponent<DraTwoFingerZoom>();

        // Captured in Awake, before Start wires any gesture, so it holds the panel's position as
        // placed in the scene.
        baseImagePosition = imagePanel.GetComponent<RectTransform>().anchoredPosition3D;
    }

    void Start()
    {
        // The values 5 and 0.02 are passed on to FxManager unchanged with every gesture event.
        ImageMoveOne(tempFinger, imagePanel, 5f);
        ImageMoveTwo(twoFinger, imagePanel, 0.02f);

        reshImageBtn.onClick.AddListener(()=> 
        {
            //物体亮
            //物体归位
            SetOthrShow(true);
            ReshImage(imagePanel, baseImagePosition);
        });

        //播放类需要暂停处理
        aniCtrl.onDown = () =>
        {
            SetImageMoveCanDo(false);
        };

        aniCtrl.onUp = () =>
        {
            SetImageMoveCanDo(true);
        };
    }

    //物体移动
    void ImageMoveOne(DraSingleFingerLRUD finger, GameObject panel, float moveRange)
    {
        finger.left = () =>
        {
            //物体暗
            SetOthrShow(false);
            FxManager.ImageMove(panel, 3, moveRange);
        };

        finger.right = () =>
        {
            //物体暗
            SetOthrShow(false);
            FxManager.ImageMove(panel, 4, moveRange);
        };

        finger.up = () =>
        {
            //物体暗
            SetOthrShow(false);
            FxManager.ImageMove(panel, 1, moveRange);
        };

        finger.down = () =>
        {
            //物体暗
            SetOthrShow(false);
            FxManager.ImageMove(panel, 2, moveRange);
        };
    }

    //物体变化
    void ImageMoveTwo(DraTwoFingerZoom finger, GameObject panel, float scale)
    {
        finger.max = () =>
        {
            //物体暗
            SetOthrShow(false);
            FxManager.ImageScale(panel, 1, scale);
        };

        finger.mix = () =>
        {
            //物体暗
            SetOthrShow(false);
            FxManager.ImageScale(panel, 2, scale);
        };
    }

    //播放类需要暂停处理
    void SetImageMoveCanDo(bool isCan)
    {
        // Only the single-finger handler is paused, so pinch zoom keeps working while the control
        // is held.
        if(tempFinger != null)
        {
            tempFinger.CanDo(isCan);
        }
    }

    //物体重置
    void ReshImage(GameObject iamge, Vector3 basePosition)
    {
        RectTransform tint = iamge.GetComponent<RectTransform>();

        float tempScale = 0.7f;
        // Scale is set to 0.7 on every axis, not to a value saved in Awake.
        tint.localScale = new Vector3(tempScale, tempScale, tempScale);
        tint.anchoredPosition3D = basePosition;
    }

    //所有其他图片设置暗淡
    void SetOthrShow(bool isShow)
    {
        // Acts only on a change, so repeated gesture events don't keep toggling the objects.
        if (!otherIsShow.Equals(isShow))
        {
            otherIsShow = isShow;

            //返回键设置暗淡
            SetBackBtnShow(isShow);
            //标题设置暗淡
            SetTitleShow(isShow);
        }
    }

    void SetBackBtnShow(bool isShow)
    {
        // Both objects are optional, and unset ones are skipped.
        if (backBtn != null)
        {
            backBtn.SetActive(isShow);
        }
    }

    void SetTitleShow(bool isShow)
    {
        if (title != null)
        {
            title.SetActive(isShow);
        }
    }
}
