/*
 * Shows and cycles parts of a model when bottom-menu buttons are clicked. Awake caches the
 * materials of every renderer under the model, then binds each button so that a click runs
 * ErJiErJijieGouRenZh. That handler uses ModelShow to swap materials, BuJianShow to activate or
 * hide the model's direct children, and the camera manager to move or reset the view. Materials
 * are restored by position, so MaterialRe must walk the same hierarchy, with the same renderers,
 * in the same order that ObjMaterialRember cached it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using WxlDebug;

/// <summary>
/// 认知结构模块
/// </summary>
public class JieGouRenZhiManagerNew : MonoBehaviour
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
    /// 存放按钮名
    /// </summary>
    StringBuilder tempBtnName;

    public void Awake()
    {
        Debu.Log("结构认知管理器初始化");
        // The two Shader children supply the base and highlight materials from their renderers; a
        // missing path throws here.
        model = transform.Find("BaseModel/MoveObj/Model").gameObject;
        materialBase = transform.Find("Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = transform.Find("Shader/Base").GetComponent<MeshRenderer>().material;

        allBtnParent = GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").gameObject;
        allBtn = new List<GameObject>();
        foreach (Transform item in allBtnParent.transform)
        {
            allBtn.Add(item.gameObject);
        }

        // The button's GameObject name is passed on as the part name, so button names must match
        // child names under the model.
        DraButtonManager.AddButton(allBtn, (GameObject m) => { ErJiErJijieGouRenZh(m.name); });

        erJiState = 0;
        tempBtnName = new StringBuilder();
        tempBtnName.Length = 0;

        // Must run before any click, because MaterialRe reads this list by position.
        ObjMaterialRember();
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
        // Depth-first: an object's material is added before its children's, which is the same
        // order MaterialRe walks.
        foreach (Transform item in objMaterial.transform)
        {
            if (item.GetComponent<MeshRenderer>() != null)
            {
                allMaterial.Add(item.GetComponent<MeshRenderer>().material);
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

    /// <summary>
    /// Every object whose name differs gets materialBase, and the walk continues into it. The
    /// matching object is not walked into: its descendants get materialShow, and the object itself
    /// is handed to WxlHelper.ObjectShan in a coroutine. A name match can happen at any depth the
    /// walk reaches.
    /// </summary>
    private void MaterialShow(GameObject objMaterial, string name)
    {
        foreach (Transform item in objMaterial.transform)
        {
            if (!name.Equals(item.name))
            {
                if (item.GetComponent<MeshRenderer>() != null)
                {
                    item.GetComponent<MeshRenderer>().material = materialBase;
                }

                if (item.childCount != 0)
                {
                    MaterialShow(item.gameObject, name);
                }
            }
            else
            {
                if (item.childCount != 0)
                {
                    MaterialShowChild(item.gameObject, true);
                }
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
            if (isShow && item.GetComponent<MeshRenderer>() != null)
            {
                item.GetComponent<MeshRenderer>().material = materialShow;
            }

            if (item.childCount != 0)
            {
                MaterialShowChild(item.gameObject, isShow);
            }
        }
    }

    /// <summary>
    /// 还原材质球
    /// </summary>

    int index;
    private void MaterialRe()
    {
        index = 0;
        MaterialRe(model);
    }

    private void MaterialRe(GameObject objMaterial)
    {
        if (objMaterial != null)
            foreach (Transform item in objMaterial.transform)
            {
                if (item.GetComponent<MeshRenderer>() != null && allMaterial != null)
                {
                    // Example: renderers A, B (a child of A) and C are cached as [A, B, C] and get
                    // indexes 0, 1 and 2 back. Adding or removing a renderer after caching shifts
                    // every later assignment.
                    item.GetComponent<MeshRenderer>().material = allMaterial[index]; index++;
                }
                if (item.childCount != 0)
                {
                    MaterialRe(item.gameObject);
                }
            }
    }
    #endregion

    #region 7号研究
    /// <summary>
    /// Click handler. A click on a different button first resets the camera, the state, the
    /// materials and the parts. Then each click on the same button advances erJiState: 0 highlights
    /// the part and moves the camera to it, 1 restores materials and shows only that part, and 2
    /// resets the camera and shows every part.
    /// </summary>
    private void ErJiErJijieGouRenZh(string name)
    {
        WxlManagerCtrl.SoundManager.Play(name);
        // Stops blink coroutines from the previous click before new ones start.
        StopAllCoroutines();
        if (name != tempBtnName.ToString())
        {
            WxlManagerCtrl.CameraManager.ReshGuiWei();
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            BuJianShow();
            ModelShow();
        }

        switch (erJiState)
        {

            case 0:
                ModelShow(name);
                // Only direct children of the model are searched for the camera target, and the
                // first match wins.
                foreach (Transform item in model.transform)
                {
                    if (name.Equals(item.name))
                    {
                        WxlHelper.MoveTo(WxlManagerCtrl.CameraManager.GetCamera(), 0.5f, item.transform.position, null, "none", "_SpecColor", false, 1f);
                        break;
                    }
                }
                print("1");
                break;
            case 1:
                ModelShow();
                BuJianShow(name);
                print("2");
                break;
            case 2:
                WxlManagerCtrl.CameraManager.ReshGuiWei();
                BuJianShow();
                print("3");
                break;
            default:
                break;
        }
        // Example: three clicks on one button run cases 0, 1 and 2, then leave erJiState at 0 for
        // the next click.
        erJiState++;
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }
    #endregion

    /// <summary>
    /// 显示或隐藏模型材质
    /// </summary>
    /// <param name="name">需要显示的部分，无则传空</param>
    public void ModelShow(string name = null)
    {
        // A null name restores the cached materials; any other string goes to the highlight path.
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
    public void BuJianShow(string name = null, Action<GameObject> todo = null)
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
                    if (todo != null && isDo)
                    {
                        isDo = false;
                        todo(item.gameObject);
                    }
                }
            }
        }
        else if (model != null)
        {
            foreach (Transform item in model.transform)
            {
                item.gameObject.SetActive(true);

            }
        }
    }


}
