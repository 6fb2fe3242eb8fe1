/*
 * Makes one draggable piece of the balance scene, either a weight or a measured object, and
 * reports its drops to TianPingManager. Awake records the home position and, for weights, finds
 * the tweezers child and the label; Start wires the press and release handlers. On release, the
 * distance to the manager's drop target decides the outcome. Entering the pan adds the piece's
 * mass or sets the measured mass; leaving undoes that and sends the piece home. enterState makes
 * each piece count at most once until it leaves or Close is called.
 */
using UnityEngine;

/// <summary>
/// 天平组件
/// </summary>
public class TianPingItem : MonoBehaviour
{

    /// <summary>
    /// 出生地位置
    /// </summary>
    GameObject basePosition;
    BoxCollider baseBox;

    /// <summary>
    /// 质量
    /// </summary>
    public float quality = 0;

    GameObject nieZi;
    TextMesh text;
    /// <summary>
    /// 终点位置
    /// </summary>
    public GameObject endPosition;


    private string name = string.Empty;

    public bool isFama = false;

    /// <summary>
    /// 该物体在天平内的状态
    /// </summary>
    enum EnterState
    {
        Nei=0,
        Wai=1
    }

    /// <summary>
    /// Starts outside; the Wai/Nei guard in the release handler makes repeated drops on the pan add
    /// the mass only once.
    /// </summary>
    private EnterState enterState = EnterState.Wai;

    private void Awake()
    {
        basePosition = WxlHelper.BasePosition(gameObject);
        name = gameObject.name;
        baseBox = GetComponent<BoxCollider>();
        if (baseBox != null)
        {
            WxlHelper.AddMouseMove(baseBox.gameObject);
        }

        // isFama is read here, so it must already be set on the serialized component; a weight
        // with quality 5 gets the label 5g.
        if (isFama)
        {
            nieZi = transform.Find("NieZi").gameObject;
            nieZi.SetActive(false);
            text = transform.Find("Text").GetComponent<TextMesh>();
            text.text = quality + "g";
        }
        
    }

    private void Start()
    {
        WxlHelper.EventTriggerListener.Get(gameObject).onDown = delegate (GameObject m)
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            WxlDebug.Debu.Log(name);
            if (isFama)
            {
                nieZi.SetActive(true);
            }
        };
        WxlHelper.EventTriggerListener.Get(gameObject).onUp = delegate (GameObject m)
        {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            WxlDebug.Debu.Log(name);
            if (isFama)
            {
                nieZi.SetActive(false);
                // A release within 1.5 units of faMaEnd counts as placing the weight on the right
                // pan; Move then snaps it to endPosition even when it was already inside.
                if (Vector3.Distance(gameObject.transform.position, TianPingManager.Instance.faMaEnd.transform.position) <= 1.5f)
                {
                    if (enterState == EnterState.Wai)
                    {
                        enterState = EnterState.Nei;
                        TianPingManager.Instance.AddWeight(quality);
                    }
                    Move(endPosition);
                }
                else
                {
                    // Released away from the pan: only a weight that was inside subtracts its mass
                    // and goes home; one already outside gets no manager call.
                    if(enterState == EnterState.Nei)
                    {
                        enterState = EnterState.Wai;
                        TianPingManager.Instance.RemoveWeight(quality);
                        GuiWei();
                    }
                }
            }
            else
            {
                if (Vector3.Distance(gameObject.transform.position, TianPingManager.Instance.ObjEnd.transform.position) <= 1.5f)
                {
                    if (enterState == EnterState.Wai)
                    {
                        enterState = EnterState.Nei;
                        TianPingManager.Instance.ShowCeObj(name);
                        TianPingManager.Instance.SetModelQuality(quality);
                    }
                    Move(TianPingManager.Instance.ObjEnd);
                    WxlManagerCtrl.TipManager.ShowTip("选择并按住砝码，放置到天平右边托盘，三指点击模型之后，可以按住移动模型，游码调节可以直接拖动。");
                }
                else
                {
                    if (enterState == EnterState.Nei)
                    {
                        enterState = EnterState.Wai;
                        // Leaving the left pan resets the measured mass to 0, so the balance then
                        // compares the weights against nothing.
                        TianPingManager.Instance.SetModelQuality(0);
                        GuiWei();
                    }
                }
            }

        };
    }






    /// <summary>
    /// 归为
    /// </summary>
    public void GuiWei()
    {
        WxlHelper.GuiWei(gameObject, basePosition);
    }

    /// <summary>
    /// Waits 0.2 seconds in a coroutine, then puts this object under the target's parent at the
    /// target's local position, so both sit in one coordinate space.
    /// </summary>
    public void Move(GameObject obj)
    {
        StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
        {
            gameObject.transform.parent = obj.transform.parent;
            gameObject.transform.localPosition = obj.transform.localPosition;
        }));
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        enterState = EnterState.Wai;
    }
}
