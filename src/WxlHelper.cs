/*
 * Static helpers for scene objects and input. They record and restore transforms, show one object
 * of a group, blink objects, and add drag or webcam-background components. They turn per-frame
 * finger and mouse input into direction and zoom callbacks, move objects with iTween and
 * coroutines, and let an action run only once per second. Several helpers keep static state (the
 * finger component, the tip array, the text layout object and the once-per-second gate). That
 * state must be set by the matching Init call, or by the first use of its getter, before the
 * per-frame calls rely on it. Coroutines with no caller-given host run on
 * WxlIEnumeratorHelper.Instance.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 常用助手：物体位置、拖动、手指控制、移动、协程、提示、图片与动画
/// </summary>
public static class WxlHelper
{
    #region 协程载体
    /// <summary>
    /// 协程载体，给不在 MonoBehaviour 里的等待用
    /// </summary>
    public static MonoBehaviour Instance
    {
        // MoveTo starts its completion timer on this host, so that callback runs only while the
        // host's GameObject stays active.
        get { return WxlIEnumeratorHelper.Instance; }
    }
    #endregion

    #region 文字
    static TextPaiBanShow m_PaiBan;

    /// <summary>
    /// 排版文字：每行 hang 个字，标点不放行首，首行空两格
    /// </summary>
    public static string PaiBanText(string data, int hang)
    {
        // The layout object is created on the first call and then reused by every later call.
        if (m_PaiBan == null) m_PaiBan = new TextPaiBanShow();
        return m_PaiBan.Text(data, hang, 2);
    }

    /// <summary>
    /// 保留 point 位小数
    /// </summary>
    public static float GetFloatPoint(float value, int point)
    {
        // Math.Round on the widened value rounds halves to even by default, so 2.5 with point 0
        // gives 2, and 3.5 gives 4; the cast back to float may not hold the decimal exactly.
        return (float)Math.Round(value, point);
    }
    #endregion

    #region 物体位置
    /// <summary>
    /// 复制物体位置：在同一父物体下建一个空物体，记下本地位置、旋转、缩放
    /// </summary>
    public static GameObject CopyObjPosition(GameObject obj)
    {
        // The copy is a new empty object under the same parent, or at the scene root when obj has
        // none. Its local values match obj's at this moment; later moves of obj do not change it.
        GameObject copy = new GameObject(obj.name + "_Base");
        copy.transform.SetParent(obj.transform.parent, false);
        copy.transform.localPosition = obj.transform.localPosition;
        copy.transform.localRotation = obj.transform.localRotation;
        copy.transform.localScale = obj.transform.localScale;
        return copy;
    }

    /// <summary>
    /// 记录出生位置，配合 GuiWei 归位
    /// </summary>
    public static GameObject BasePosition(GameObject obj)
    {
        return CopyObjPosition(obj);
    }

    /// <summary>
    /// 物体与目标同位置同旋转（世界坐标）；目标还没有记下（null）时不动
    /// </summary>
    public static void SameTransform(GameObject obj, GameObject target)
    {
        // Only target is checked; obj must not be null.
        if (target == null) return;
        obj.transform.position = target.transform.position;
        obj.transform.rotation = target.transform.rotation;
    }

    /// <summary>
    /// 归位：回到记录物体的父物体下，本地位置、旋转、缩放还原
    /// </summary>
    public static void GuiWei(GameObject obj, GameObject basePosition)
    {
        // SetParent with false keeps local values, which are then overwritten by the recorded
        // ones. The object therefore returns to the recorded pose even if it was reparented or
        // dragged since BasePosition was called.
        obj.transform.SetParent(basePosition.transform.parent, false);
        obj.transform.localPosition = basePosition.transform.localPosition;
        obj.transform.localRotation = basePosition.transform.localRotation;
        obj.transform.localScale = basePosition.transform.localScale;
    }

    /// <summary>
    /// 物体显示一个，其余隐藏；show 为 null 时全部隐藏
    /// </summary>
    public static void ObjectShow(GameObject[] allObj, GameObject show)
    {
        // Every element is hidden first, so show need not belong to allObj and is still shown if
        // it does not. Each element of allObj must be non-null.
        foreach (GameObject item in allObj)
        {
            item.SetActive(false);
        }
        if (show != null)
        {
            show.SetActive(true);
        }
    }

    /// <summary>
    /// 物体闪烁：隐藏、显示为一次，共 count 次，最后显示
    /// </summary>
    public static IEnumerator ObjectShan(GameObject obj, Action toDo, float time = 0.5f, int count = 2)
    {
        for (int i = 0; i < count; i++)
        {
            obj.SetActive(false);
            yield return new WaitForSeconds(time);
            obj.SetActive(true);
            yield return new WaitForSeconds(time);
        }
        if (toDo != null) toDo();
    }
    #endregion

    #region 鼠标拖动
    /// <summary>
    /// 添加鼠标（手指）拖动
    /// </summary>
    public static void AddMouseMove(GameObject obj)
    {
        // The component is added only when missing, so repeated calls leave one MouseMoveObj on
        // the object.
        if (obj.GetComponent<MouseMoveObj>() == null)
        {
            obj.AddComponent<MouseMoveObj>();
        }
    }

    /// <summary>
    /// 拖动物体：按住拖动时物体在自身深度的平面里跟着指针走
    /// </summary>
    public class MouseMoveObj : MonoBehaviour, IBeginDragHandler, IDragHandler
    {
        /// <summary>
        /// Clearing this freezes dragging without removing the component; both drag handlers return
        /// early while it is false.
        /// </summary>
        bool isCanDo = true;
        float screenZ;
        Vector3 offset;

        public void SetIsCanDo(bool canDo)
        {
            isCanDo = canDo;
        }

        public bool GetIsCanDo()
        {
            return isCanDo;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!isCanDo) return;
            // screenZ keeps the object's distance from the main camera, so the drag stays in that
            // plane. offset keeps the grabbed point under the pointer instead of snapping the
            // object's pivot to it.
            screenZ = Camera.main.WorldToScreenPoint(transform.position).z;
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, screenZ));
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!isCanDo) return;
            // Uses screenZ and offset from OnBeginDrag. The drag handlers need an EventSystem in
            // the scene, and a raycaster that can hit this object.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, screenZ)) + offset;
        }
    }

    /// <summary>
    /// 事件监听，与全局 EventTriggerListener 同一个组件
    /// </summary>
    public class EventTriggerListener : global::EventTriggerListener
    {
    }
    #endregion

    #region 背景
    /// <summary>
    /// 给背景加上摄像头画面
    /// </summary>
    public static void AddCameraBg2(GameObject bg)
    {
        if (bg.GetComponent<CameraBgObj>() == null)
        {
            bg.AddComponent<CameraBgObj>();
        }
    }

    /// <summary>
    /// 摄像头背景：显示时打开摄像头，隐藏时关闭
    /// </summary>
    class CameraBgObj : MonoBehaviour
    {
        WebCamTexture camTexture;

        void OnEnable()
        {
            // The texture is made and attached only on the first enable; later enables only call
            // Play again. A RawImage in the children is preferred. Without one, the material of a
            // child Renderer is used, and with neither the camera still runs but is not shown.
            if (camTexture == null)
            {
                camTexture = new WebCamTexture();
                RawImage rawImage = GetComponentInChildren<RawImage>();
                if (rawImage != null)
                {
                    rawImage.texture = camTexture;
                }
                else
                {
                    Renderer bgRenderer = GetComponentInChildren<Renderer>();
                    if (bgRenderer != null) bgRenderer.material.mainTexture = camTexture;
                }
            }
            camTexture.Play();
        }

        void OnDisable()
        {
            if (camTexture != null) camTexture.Stop();
        }
    }
    #endregion

    #region 手指控制
    static BaseFingerHelper m_Finger;

    /// <summary>
    /// 手指控制初始化，控制的物体上挂手指助手
    /// </summary>
    public static void FingerInit(GameObject obj)
    {
        // The finger component is held in one static field, so each FingerInit replaces the
        // previous one and only the last initialised object is controlled.
        m_Finger = obj.GetComponent<BaseFingerHelper>();
        if (m_Finger == null)
        {
            m_Finger = obj.AddComponent<BaseFingerHelper>();
        }
        m_Finger.Init();
    }

    /// <summary>
    /// 手指监听（每帧调用）：单指滑动、双指缩放、按键；电脑上(State==3)鼠标拖动和滚轮
    /// </summary>
    public static void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        // Before FingerInit has run, the whole method does nothing, including the PC mouse branch.
        if (m_Finger == null) return;
        // A null end callback becomes an empty delegate, so both the finger helper and the mouse
        // release can call it. The other callbacks are passed as given; with State 3 they must be
        // non-null.
        Action toEnd = m_End != null ? m_End : delegate { };
        m_Finger.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, toEnd);

        //PC鼠标控制
        if (ArPcApkCtrl.State.Equals(3))
        {
            // While the left button is held, each frame's mouse movement picks at most one
            // direction. toEnd runs on the release frame. The wheel is read every frame, pressed
            // or not.
            if (Input.GetMouseButton(0))
            {
                // A null result, from no movement or equal movement on both axes, matches no case
                // and calls nothing.
                switch (SlideCharge(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")))
                {
                    case "left": m_Left(); break;
                    case "right": m_Right(); break;
                    case "up": m_Up(); break;
                    case "down": m_Down(); break;
                    default: break;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                toEnd();
            }

            float wheel = Input.GetAxis("Mouse ScrollWheel");
            // A positive wheel value calls m_Max and a negative one calls m_Mix; zero calls
            // neither.
            if (wheel > 0)
            {
                m_Max();
            }
            else if (wheel < 0)
            {
                m_Mix();
            }
        }
    }

    /// <summary> 判断滑动方向，两轴相等时返回 null </summary>
    static string SlideCharge(float x, float y)
    {
        // For x = -0.3 and y = 0.1 the horizontal axis is larger and negative, giving "left". For
        // x = 0.2 and y = -0.2 neither axis is larger, so the result is null.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0) return "left";
            if (x > 0) return "right";
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0) return "down";
            if (y > 0) return "up";
        }
        return null;
    }
    #endregion

    #region 移动与数值变化
    /// <summary>
    /// 物体用 time 秒移动到 position，移动结束后做 toDo
    /// </summary>
    public static void MoveTo(GameObject obj, float time, Vector3 position, Action toDo = null)
    {
        // The short form uses no loop, "_SpecColor", world coordinates and a look time of 1.
        MoveTo(obj, time, position, toDo, "none", "_SpecColor", false, 1f);
    }

    /// <summary>
    /// 物体移动（iTween）
    /// </summary>
    /// <param name="loopType">循环方式 none/loop/pingPong</param>
    /// <param name="namedColorValue">颜色属性名</param>
    /// <param name="isLocal">是否本地坐标</param>
    /// <param name="lookTime">朝向时间</param>
    public static void MoveTo(GameObject obj, float time, Vector3 position, Action toDo, string loopType, string namedColorValue, bool isLocal, float lookTime)
    {
        // iTween.Hash takes alternating keys and values, so each name must stay next to its value.
        iTween.MoveTo(obj, iTween.Hash(
            "position", position,
            "time", time,
            "looptype", loopType,
            "namedcolorvalue", namedColorValue,
            "islocal", isLocal,
            "looktime", lookTime));
        if (toDo != null)
        {
            Instance.StartCoroutine(WaitTimeDo(time, toDo));
        }
    }

    /// <summary>
    /// 数值每帧变化 sudu，从 a 到 b，每次把当前值交给 toDo
    /// </summary>
    public static IEnumerator ValueChangeInit(float a, float b, Action<float> toDo, float sudu)
    {
        if (a > b)
        {
            while (true)
            {
                yield return null;
                a -= sudu;
                if (a <= b)
                {
                    toDo(b);
                    yield break;
                }
                toDo(a);
            }
        }

        if (a < b)
        {
            while (true)
            {
                yield return null;
                a += sudu;
                if (a >= b)
                {
                    toDo(b);
                    yield break;
                }
                toDo(a);
            }
        }
    }

    /// <summary>
    /// 等待 time 秒后做事
    /// </summary>
    public static IEnumerator WaitTimeDo(float time, Action toDo)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }

    /// <summary>
    /// 相机转到指定角度：guiWei.x 上下，guiWei.y 左右，guiWei.z 视野，用 time 秒
    /// </summary>
    public static void CameraMove(MonoBehaviour mono, GameObject cameraFinger, Vector3 guiWei, float time)
    {
        mono.StartCoroutine(CameraMoveDo(cameraFinger, guiWei, time));
    }

    /// <summary>
    /// The camera is the first one found on cameraFinger or its children. t is clamped, so the last
    /// frame lands exactly on the target. LerpAngle takes the shorter way, so 350° to 10° passes
    /// through 0°. The z rotation is set to 0. With time ≤ 0 the loop never runs and nothing
    /// changes.
    /// </summary>
    static IEnumerator CameraMoveDo(GameObject cameraFinger, Vector3 guiWei, float time)
    {
        Camera camera = cameraFinger.GetComponentInChildren<Camera>();
        Vector3 startAngle = cameraFinger.transform.localEulerAngles;
        float startView = camera.fieldOfView;
        float passTime = 0;
        while (passTime < time)
        {
            yield return null;
            passTime += Time.deltaTime;
            float t = Mathf.Clamp01(passTime / time);
            cameraFinger.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(startAngle.x, guiWei.x, t), Mathf.LerpAngle(startAngle.y, guiWei.y, t), 0);
            camera.fieldOfView = Mathf.Lerp(startView, guiWei.z, t);
        }
    }
    #endregion

    #region 屏幕方向
    /// <summary> 竖屏 </summary>
    public static void AutoUp()
    {
        AutoRotationHelper.Up();
    }

    /// <summary> 横屏向左 </summary>
    public static void AutoLeft()
    {
        AutoRotationHelper.Left();
    }
    #endregion

    #region 提示
    /// <summary>
    /// Set by TipInit; Tip needs TipInit first and an index inside the array.
    /// </summary>
    static GameObject[] m_AllTip;

    /// <summary> 设置所有提示，先全部隐藏 </summary>
    public static void TipInit(GameObject[] allTip)
    {
        m_AllTip = allTip;
        TipEnd();
    }

    /// <summary> 只显示第 index 个提示 </summary>
    public static void Tip(int index)
    {
        ObjectShow(m_AllTip, m_AllTip[index]);
    }

    /// <summary> 关闭所有提示 </summary>
    public static void TipEnd()
    {
        // Before TipInit the array is null and this does nothing.
        if (m_AllTip != null) ObjectShow(m_AllTip, null);
    }
    #endregion

    #region 图片与动画
    /// <summary>
    /// 选中的图片正常显示，其余变淡
    /// </summary>
    public static void ImageShow(Image[] allImage, Image show)
    {
        foreach (Image item in allImage)
        {
            // Every image becomes white at 30% alpha, which replaces any tint. The chosen one is
            // then set to opaque white, so it need not be in the array but must not be null.
            item.color = new Color(1, 1, 1, 0.3f);
        }
        show.color = new Color(1, 1, 1, 1);
    }

    /// <summary> 从头播放动画 </summary>
    public static void PlayAnimator(Animator animator, string name)
    {
        AnimatorHelper.RefreshPlayAnimator(animator, name, null);
    }

    /// <summary> 动画回到初始状态 </summary>
    public static void InitAnimator(Animator animator)
    {
        AnimatorHelper.InitAni(animator, null);
    }
    #endregion

    #region 点击与防爆
    /// <summary> 点击带碰撞盒的物体（每帧调用） </summary>
    public static void BoxBtnDo(Action<GameObject> toDo)
    {
        BoxBtnHelper.BoxBtnDo(toDo);
    }

    static FangbaoHelper m_FangBao;

    /// <summary>
    /// FangBaoDo and FangBaoUpdate share this one instance. It is created on first access with
    /// m_FangBaoTime set to 1.
    /// </summary>
    static FangbaoHelper FangBao
    {
        get
        {
            if (m_FangBao == null)
            {
                m_FangBao = new FangbaoHelper();
                m_FangBao.m_FangBaoTime = 1;
            }
            return m_FangBao;
        }
    }

    /// <summary> 防爆：1 秒内只做一次 </summary>
    public static void FangBaoDo(Action toDo)
    {
        FangBao.Do(toDo);
    }

    /// <summary> 防爆计时（每帧调用） </summary>
    public static void FangBaoUpdate()
    {
        FangBao.TheUpdate();
    }
    #endregion
}
