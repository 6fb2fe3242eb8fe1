/*
 * Same click-driven part display as the other structure manager, extended to renderers with
 * several material slots and to a field-of-view zoom. Awake caches every slot's material under the
 * model in walk order and binds the bottom-menu buttons to ErJiErJijieGouRenZh. That handler
 * cycles through zooming onto a part, restoring the whole model, and resetting the camera.
 * ModelResh puts materials, parts, tweens, coroutines and camera back in one call. MaterialRe
 * consumes the cache by position, so the hierarchy and slot counts must match those at caching
 * time.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;

/// <summary>
/// 结构认知管理器
/// </summary>
public class JieGouRenZhiManager_shiboqi : MonoBehaviour
{
    /// <summary>
    /// 男性人体结构的基本材质球
    /// </summary>
    Material materialBase;
    /// <summary>
    /// 男性人体结构部件高亮的材质球
    /// </summary>
    Material materialShow;
    /// <summary>
    /// 祖师父材质球列表
    /// </summary>
    List<Material> allMaterial;
    /// <summary>
    /// 获取识别的模型
    /// </summary>
    GameObject model;
    
    /// <summary>
    /// 获取所有按钮
    /// </summary>
    GameObject allBtnParent;
    /// <summary>
    /// 按钮列表
    /// </summary>
    List<GameObject> allBtn;
    /// <summary>
    /// 记录二级菜单状态
    /// </summary>
    int erJiState;
    /// <summary>
    /// 存储按钮名字
    /// </summary>
    StringBuilder tempBtnName;
    /// <summary>
    /// 展示所用摄像机
    /// </summary>
    public Camera m_Camera;
    /// <summary>
    /// 计算
    /// </summary>
    int index;

    public void Awake()
    {
        Debu.Log("结构认知管理器初始化");
        model = transform.Find("BaseModel/MoveObj/Model").gameObject;
        materialBase = transform.Find("Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = transform.Find("Shader/Base").GetComponent<MeshRenderer>().material;

        allBtnParent = GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").gameObject;
        allBtn = new List<GameObject>();
        foreach (Transform item in allBtnParent.transform)
        {
            allBtn.Add(item.gameObject);
        }

        // The button's name is used as the model part name, so the two must match.
        DraButtonManager.AddButton(allBtn, (GameObject m) => {ErJiErJijieGouRenZh(m.name);});

        erJiState = 0;
        tempBtnName = new StringBuilder();
        tempBtnName.Length = 0;

        ObjMaterialRember();
        // temp2 stays 0 until CameraMove records the current field of view.
        temp2 = 0f;
    }

    #region 模型材质变亮行为

    /// <summary>
    /// 认识所有材质球
    /// </summary>
    private void ObjMaterialRember()
    {
        if (allMaterial == null)
        {
            allMaterial = new List<Material>();
        }
        allMaterial.Clear();
        MaterialRember(model);
    }

    /// <summary>
    /// 材质球缓存
    /// </summary>
    /// <param name="objMaterial"></param>
    private void MaterialRember(GameObject objMaterial)
    {
        foreach (Transform item in objMaterial.transform)
        {
            MeshRenderer temp = item.GetComponent<MeshRenderer>();
            if (temp != null)
            {
                // A renderer with several slots adds one entry per slot, in slot order, so
                // MaterialRe can advance the index by the same count.
                if (temp.materials.Length.Equals(1))
                {
                    allMaterial.Add(temp.material);
                }
                else
                {
                    for (int i = 0; i < temp.materials.Length; i++)
                    {
                        allMaterial.Add(temp.materials[i]);
                    }
                }
                
            }

            if (item.childCount != 0)
            {
                MaterialRember(item.gameObject);
            }
        }
    }

    /// <summary>
    /// 显示材质球
    /// </summary>
    /// <param name="name"></param>
    private void MaterialShow(string name)
    {
        MaterialShow(model, name);
    }

    private void MaterialShow(GameObject objMaterial, string name)
    {
        foreach (Transform item in objMaterial.transform)
        {
            // Only objects with the target name change: the match gets materialBase in every slot.
            // The walk continues only inside a match, so other parts keep their materials.
            if (name.Equals(item.name))
            {
                MeshRenderer temp = item.GetComponent<MeshRenderer>();
                if (temp != null)
                {
                    if (temp.materials.Length.Equals(1))
                    {
                        temp.material = materialBase;
                    }
                    else
                    {
                        // A multi-slot renderer is given a whole new array of the same length,
                        // built in full and then assigned.
                        Material[] newMaterial = new Material[temp.materials.Length];
                        for (int i = 0; i < temp.materials.Length; i++)
                        {
                            newMaterial[i] = materialBase;
                        }
                        temp.materials = newMaterial;
                    }
                }
                if (item.childCount != 0)
                {
                    MaterialShow(item.gameObject, name);
                }
                // One blink coroutine starts per match; the next click stops it with
                // StopAllCoroutines.
                StartCoroutine(WxlHelper.ObjectShan(item.gameObject, null, 0.5f, 2));
            }
        }
    }

    /// <summary>
    /// 展示或关闭所有子对象的材质
    /// </summary>
    private void MaterialShowChild(GameObject objMaterial, bool isShow)
    {
        foreach (Transform item in objMaterial.transform)
        {
            if (isShow && item.GetComponent<MeshRenderer>()!=null)
            {
                item.GetComponent<MeshRenderer>().material = materialShow;
            }

            if (item.childCount != 0)
            {
                MaterialShowChild(item.gameObject,isShow);
            }
        }
    }

    /// <summary>
    /// 还原材质球
    /// </summary>
    private void MaterialRe()
    {
        // Restarts the shared cache position so restoration begins at the first cached entry.
        index = 0;
        MaterialRe(model);
    }

    /// <summary>
    /// 重置模型状态
    /// </summary>
    public void ModelResh()
    {
        // Materials and parts are restored first; then iTween tweens are paused, coroutines (blink
        // and zoom) are stopped, and the camera is set through SetGuiWei with 34, 45, 42.
        ModelShow(null);
        BuJianShow(null, null);
        iTween.Pause();
        StopAllCoroutines();
        WxlManagerCtrl.CameraManager.SetGuiWei(34f, 45f, 42f);
    }

    private void MaterialRe(GameObject objMaterial)
    {
        if(objMaterial!=null)
        foreach (Transform item in objMaterial.transform)
        {
            MeshRenderer temp = item.GetComponent<MeshRenderer>();

            if (temp != null&&allMaterial!=null )
            {
                if (temp.materials.Length.Equals(1))
                {
                    temp.material = allMaterial[index];
                    index++;
                }
                else
                {
                    // Example: a renderer with 3 slots reached at index 4 takes entries 4, 5 and
                    // 6, leaving index at 7 for the next renderer.
                    Material[] newMaterial = new Material[temp.materials.Length];
                    for (int i = 0; i < temp.materials.Length; i++)
                    {
                        newMaterial[i] = allMaterial[index];
                        index++;
                    }
                    temp.materials = newMaterial;
                }

            }
            if (item.childCount != 0)
            {
                MaterialRe(item.gameObject);
            }
        }
    }
    #endregion

    #region 10号研究

    /// <summary>
    /// 适用于二级菜单是系统展示菜单的情况
    /// </summary>
    /// <param name="name"></param>
    private void ErJiErJijieGouRenZh(string name)
    {
        WxlManagerCtrl.SoundManager.Play(name);
        // The camera parent's rotation is set to 34, 45, 0 on every click, before the state is
        // checked.
        m_Camera.transform.parent.localEulerAngles = new Vector3(34f, 45f, 0f);
        StopAllCoroutines();
        if (name != tempBtnName.ToString())
        {
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            BuJianShow(null);
            ModelShow(null);
        }

        switch (erJiState)
        {

            case 0:
                ModelShow(name);
                foreach (Transform item in model.transform)
                {
                    if (name.Equals(item.name))
                    {
                        WxlHelper.MoveTo(WxlManagerCtrl.CameraManager.GetCamera(), 0.5f, item.transform.position, null, "none", "_SpecColor", false, 1f);
                        break;
                    }
                }
                // The field-of-view zoom to 10 runs as a coroutine alongside the move started
                // above.
                CameraMove(10f);
                print("1");
                break;
            // Case 1 shows the full model with its original materials rather than isolating the
            // part; case 2 only resets the camera.
            case 1:
                ModelShow(null);
                BuJianShow(null);
                print("2");
                break;
            case 2:
                WxlManagerCtrl.CameraManager.ReshGuiWei();
                print("3");
                break;
            default:
                break;
        }
        // Wraps 0, 1, 2 back to 0, so a fourth click on the same button zooms again.
        erJiState++;
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }

    /// <summary>
    /// 摄像机移动（11-24修改）
    /// </summary>
    /// <param name="end"></param>
    public void CameraMove(float end)
    {
        // Starts from the live field of view, so a zoom begun mid-way continues from wherever the
        // camera is.
        temp2=m_Camera.fieldOfView;
        // Example: with a start of 60, a step of 0.5 and a target of 10, the zoom takes 100
        // frames.
        StartCoroutine(ValueChangeInit(temp2,end,(m)=> { m_Camera.fieldOfView = m; }, 0.5f));
    }
    /// <summary>
    /// 实现缓动数值的改变
    /// </summary>
    /// <param name="a">当前值</param>
    /// <param name="b">预期值</param>
    /// <param name="toDo">委托：从a数值变化到b数值</param>
    /// <param name="sudu">每次协程循环改变值的大小，设置该值大小可调整变化的速度，每次变化值与该速度保持一致</param>
    /// <returns></returns>
    public IEnumerator ValueChangeInit(float a,float b,System.Action<float> toDo,float sudu=0.1f)
    {
        while (a>b)
        {
            yield return null;
            a -= sudu;
            toDo(a);
            if (a <= b)
            {
                toDo(b);
                yield break;
            }
        }

        while (a<b)
        {
            yield return null;
            a += sudu;
            toDo(a);
            if (a >=b)
            {
                toDo(b);
                yield break;
            }
        }
    }

    /// <summary>
    /// Starting field of view recorded by the latest CameraMove call.
    /// </summary>
    float temp2;
    #endregion

    /// <summary>
    /// 显示或隐藏模型材质
    /// </summary>
    /// <param name="name">需要显示的部分，无则传空</param>
    public void ModelShow(string name = null)
    {
        // A null name restores the cached materials slot by slot; any other string goes to the
        // highlight path.
        if (name != null)
        {
            MaterialShow(name);
        }
        else
        {
            MaterialRe();
        }
    }

    /// <summary>
    /// 隐藏或显示模型子对象
    /// </summary>
    /// <param name="name">需要显示的部分，无则传空</param>
    public void BuJianShow(string name = null,Action<GameObject> todo=null)
    {
        bool isDo = true;
        if (name != null)
        {
            foreach (Transform item in model.transform)
            {
                if (!name.Equals(item.name))
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    item.gameObject.SetActive(true);
                    if (todo!=null&&isDo)
                    {
                        isDo = false;
                        todo(item.gameObject);
                    }
                }
            }
        }
        else if(model!=null)
        {
            foreach (Transform item in model.transform)
            {
                item.gameObject.SetActive(true);

            }
        }
    }

    void Update()
    {
    }
}
