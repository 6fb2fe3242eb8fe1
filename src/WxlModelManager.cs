/*
 * Shows one of the two models under BaseModel/MoveObj and lets the user drag MoveObj only while
 * movement is switched on. Movement starts off; a three-finger touch toggles it, and holding F
 * keeps it on until the key is released. Pressing the model stops camera finger control, and
 * releasing it restores that control and switches movement off. ModelMoveResh returns MoveObj to
 * the transform saved in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using static WxlHelper;

/// <summary>
/// 模型管理器
/// </summary>
public class WxlModelManager : MonoBehaviour
{
    private GameObject modelMove;//【总】控制整体模型
    private GameObject modelMoveBase;
    private List<GameObject> allModel;


    /// <summary>
    /// 控制模型的旋转脚本
    /// </summary>
    WxlHelper.MouseMoveObj move;

    /// <summary>
    /// 记录按下，松开状态
    /// </summary>
    private bool m_CanMove = false;

    /// <summary>
    /// 与控制模型相关的碰撞器
    /// </summary>
    BoxCollider box;

    //-----------3次点击 控制按下,点击3次触屏
    private bool isCan3Click = true;
    private float idleTime = 0.5f;
    private float passTime = 0;

    public WxlModelManager()
    {

    }
    public void Awake()
    {
        WxlDebug.Debu.Log("模型管理器初始化");
        allModel = new List<GameObject>();
        allModel.Clear();
        allModel.Add(transform.Find("BaseModel/MoveObj/Model").gameObject);
        allModel.Add(transform.Find("BaseModel/MoveObj/ModelDo").gameObject);
        // Index 0 is Model and index 1 is ModelDo, in the order they were added above.
        ChangeModel(0);

        //实现图片旋转
        modelMove = transform.Find("BaseModel/MoveObj").gameObject;
        // Saved before any dragging, so ModelMoveResh can return to it.
        modelMoveBase = WxlHelper.CopyObjPosition(modelMove);//获取模型初始位置

        WxlHelper.AddMouseMove(modelMove);
        move = modelMove.GetComponent<WxlHelper.MouseMoveObj>();
        // Movement and its BoxCollider start disabled and are switched on and off together.
        move.SetIsCanDo(false);
        box = move.GetComponent<BoxCollider>();
        box.enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        WxlHelper.EventTriggerListener.Get(modelMove).onDown = (m) =>
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
        };

        WxlHelper.EventTriggerListener.Get(modelMove).onUp = (m) =>
        {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            WxlDebug.Debu.Log("松开模型，恢复正常");
            m_CanMove = false;
            move.SetIsCanDo(m_CanMove);
            box.enabled = m_CanMove;
        };
    }

    void Update()
    {
        //3点调试
        if (Input.touchCount == 3 && isCan3Click)
        {
            WxlDebug.Debu.Log("三指点击屏幕");
            isCan3Click = false;
            m_CanMove = !m_CanMove;
            move.SetIsCanDo(m_CanMove);
            box.enabled = m_CanMove;
        }
        // Debounce: after a toggle, passTime must reach idleTime (0.5 s) before another touch
        // counts. Three fingers held for 1.2 s therefore toggle at about 0, 0.5 and 1.0 s.
        if (!isCan3Click)
        {
            passTime += Time.deltaTime;
            if (passTime >= idleTime)
            {
                isCan3Click = true;
                passTime = 0;
            }
        }

        // F acts on key edges: pressing it turns movement on and releasing it turns movement off,
        // whatever the touch toggle had set.
        if (Input.GetKeyDown(KeyCode.F))
        {
            move.SetIsCanDo(true);
            box.enabled = true;
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            move.SetIsCanDo(false);
            box.enabled = false;
        }
    }


    /// <summary>
    /// 模型位置复位
    /// </summary>
    public void ModelMoveResh()
    {
        WxlHelper.SameTransform(modelMove, modelMoveBase);
    }


    #region 控制结构认知模型
    /// <summary>
    /// 切换显示的模型
    /// </summary>
    /// <param name="index">模型序号</param>
    public void ChangeModel(int index)
    {
        for (int i = 0; i < allModel.Count; i++)
        {
            allModel[i].SetActive(false);
        }
        // Every model is hidden first, so an index outside 0 to Count-1 throws after that and
        // leaves no model shown.
        allModel[index].SetActive(true);
    }
    #endregion

    public string GetModelBasePath()
    {
        // Fixed scene path to ModelDo, ending with a slash.
        return "ModelManager/BaseModel/MoveObj/ModelDo/";
    }
}
