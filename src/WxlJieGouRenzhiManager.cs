/*
 * Runs a click-driven structure viewer over the parts of BaseModel/MoveObj/Model. Awake records
 * the materials of every renderer, depth-first, into allMaterial. It also hooks each button under
 * AllBtn so that a click passes the button's name to ErJiErJijieGouRenZh. Repeated clicks on one
 * name cycle through three stages: fade every other part and flash the named one while the camera
 * rig moves to it, then restore materials and hide every other top-level part, then reset the
 * camera and show all parts. Clicking a new name resets the camera, the parts and the materials,
 * then starts again at the first stage.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 实现多级显示（层级树需要大于2）
/// </summary>
public class WxlJieGouRenZhiManager : MonoBehaviour
{
    [SerializeField]
    private Material materialBase;//设置材质球透明
    [SerializeField]
    private Material materialShow;//设置材质球透明
    [SerializeField]
    private List<Material> allMaterial;//保存整个模型的所有材质球

    /// <summary>
    /// 结构认知总模型父物体
    /// </summary>
    private GameObject model;

    /// <summary>
    /// 结构认知总按钮父物体
    /// </summary>
    private GameObject allBtnParent;

    /// <summary>
    /// 所有按钮，便于管理
    /// </summary>
    private List<GameObject> allBtn;

    /// <summary>
    /// 状态
    /// </summary>
    private int erJiState;


    /// <summary>
    /// 临时记忆按钮名字
    /// </summary>
    private StringBuilder tempBtnName;

    public WxlJieGouRenZhiManager()
    {

    }
    public void Awake()
    {
        WxlDebug.Debu.Log("结构认知管理器初始化");
        model = transform.Find("BaseModel/MoveObj/Model").gameObject;

        // materialBase is what the non-selected parts receive in MaterialShow; materialShow is
        // used only by MaterialShowChild.
        materialBase = transform.Find("Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = transform.Find("Shader/Base").GetComponent<MeshRenderer>().material;

        allBtnParent = GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").gameObject;
        allBtn = new List<GameObject>();
        foreach (Transform btn in allBtnParent.transform)
        {
            allBtn.Add(btn.gameObject);
        }
        // The button's name is the key for the sound, the part search and the camera target.
        DraButtonManager.AddButton(allBtn, (m) => { ErJiErJijieGouRenZh(m.name); });
        erJiState = 0;
        tempBtnName = new StringBuilder();
        tempBtnName.Length = 0;
        ObjMaterialRember();
    }

    /// <summary>
    /// 记录模型材质数据
    /// </summary>
    private void ObjMaterialRember()
    {
        if (allMaterial == null) allMaterial = new List<Material>();
        allMaterial.Clear();
        MaterialRember(model);
    }

    #region 记录模型各个材质
    /// <summary>
    /// Walks depth-first, parent before children. A renderer with n materials adds n entries, so a
    /// child with 1 material followed by one with 3 adds 4 entries in that order.
    /// </summary>
    private void MaterialRember(GameObject objMaterial)
    {
        foreach (Transform keji in objMaterial.transform)
        {
            MeshRenderer kejids = keji.GetComponent<MeshRenderer>();
            if (kejids != null)
            {
                if (kejids.materials.Length.Equals(1))
                {
                    allMaterial.Add(kejids.material);
                }
                else
                {
                    for (int i = 0; i < kejids.materials.Length; i++)
                    {
                        allMaterial.Add(kejids.materials[i]);
                    }
                }
            }

            if (keji.childCount != 0)
            {
                MaterialRember(keji.gameObject);
            }
        }
    }
    #endregion

    #region 显示某个模型材质，其他透明
    /// <summary>
    /// 展示名字
    /// </summary>
    /// <param name="name">名字</param>
    private void MaterialShow(string name)
    {
        MaterialShow(model, name);
    }

    /// <summary>
    /// 显示某个模型材质，其他透明
    /// </summary>
    /// <param name="objMaterial">物体</param>
    private void MaterialShow(GameObject objMaterial, string name)
    {
        // Parts whose name differs get materialBase in every slot and are descended into. A part
        // whose name matches, at any depth, is flashed and its subtree is left untouched.
        foreach (Transform keji in objMaterial.transform)
        {
            //显示包含name的模型
            if (!name.Equals(keji.name))
            {
                MeshRenderer kejids = keji.GetComponent<MeshRenderer>();
                if (kejids != null)
                {
                    if (kejids.materials.Length.Equals(1))
                        kejids.material = materialBase;
                    else
                    {
                        // A new array of the same length keeps the slot count, so MaterialRe's
                        // index still lines up with allMaterial.
                        Material[] leiji = new Material[kejids.materials.Length];
                        for (int i = 0; i < kejids.materials.Length; i++)
                        {
                            leiji[i] = materialBase;
                        }
                        kejids.materials = leiji;
                    }

                }

                //子物体存在，递归
                if (keji.childCount != 0)
                {
                    MaterialShow(keji.gameObject, name);
                }
            }
            else
            {
                StartCoroutine(WxlHelper.ObjectShan(keji.gameObject, null));
            }
        }
    }

    /// <summary>
    /// 显示某个模型材质，其他透明
    /// </summary>
    /// <param name="objMaterial">物体</param>
    private void MaterialShowChild(GameObject objMaterial, bool isShow)
    {
        // Sets only the single material property, recursively, picking materialShow or
        // materialBase by isShow.
        foreach (Transform keji in objMaterial.transform)
        {
            //显示包含name的模型
            if (!isShow)
            {
                if (keji.GetComponent<MeshRenderer>() != null)
                    keji.GetComponent<MeshRenderer>().material = materialBase;
            }
            else
            {
                if (keji.GetComponent<MeshRenderer>() != null)
                    keji.GetComponent<MeshRenderer>().material = materialShow;
            }

            //子物体存在，递归
            if (keji.childCount != 0)
            {
                MaterialShowChild(keji.gameObject, isShow);
            }
        }
    }

    #endregion

    #region 恢复模型各个材质
    /// <summary>
    /// 恢复材质
    /// </summary>
    int index;
    /// <summary>
    /// index is a cursor into allMaterial that the recursive overload advances. Resetting it here
    /// makes each restore start from the first recorded material.
    /// </summary>
    private void MaterialRe()
    {
        index = 0;
        MaterialRe(model);
    }

    private void MaterialRe(GameObject objMaterial)
    {
        // Assumes the same hierarchy and the same slot counts as when MaterialRember ran.
        // Otherwise materials land on the wrong parts, or the index runs past the end of the list.
        if (objMaterial != null)
        {
            foreach (Transform keji in objMaterial.transform)
            {
                MeshRenderer kejids = keji.GetComponent<MeshRenderer>();
                if (kejids != null && allMaterial != null)
                {
                    if (kejids.materials.Length.Equals(1))
                    {
                        kejids.material = allMaterial[index];
                        index++;
                    }
                    else
                    {
                        Material[] leiji = new Material[kejids.materials.Length];
                        for (int i = 0; i < kejids.materials.Length; i++)
                        {
                            leiji[i] = allMaterial[index];
                            index++;
                        }
                        kejids.materials = leiji;
                    }
                }

                if (keji.childCount != 0)
                {
                    MaterialRe(keji.gameObject);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 实现结构二级认知
    /// </summary>
    private void ErJiErJijieGouRenZh(string name)
    {
        WxlManagerCtrl.SoundManager.Play(name);
        // Stops coroutines this component started, such as the flash from MaterialShow, before the
        // stage changes.
        StopAllCoroutines();
        // tempBtnName starts empty, so the first click with a non-empty name takes this branch.
        if (name != tempBtnName.ToString())
        {
            WxlManagerCtrl.CameraManager.ReshGuiWei();
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            BuJianShow();
            ModelShow();
        }

        // For one name clicked four times, the stages run 0, 1, 2, then 0 again. The counter wraps
        // at 3, and the reset branch is skipped while the name stays the same.
        switch (erJiState)
        {
            case 0:
                ModelShow(name);
                // Only direct children of the model are searched, so the rig moves only when the
                // name belongs to a top-level part; it goes to that part's world position.
                foreach (Transform keji in model.transform)
                {
                    if (name.Equals(keji.name))
                    {
                        WxlHelper.MoveTo(WxlManagerCtrl.CameraManager.GetCamera(), 0.5f, keji.transform.position);
                        break;
                    }
                }
                break;
            case 1:
                ModelShow();
                BuJianShow(name);
                break;
            case 2:
                WxlManagerCtrl.CameraManager.ReshGuiWei();
                BuJianShow();
                break;
        }

        erJiState++;
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }

    #region 控制结构认知模型
    /// <summary>
    /// 模型控制，null重新显示
    /// </summary>
    /// <param name="name">名字</param>
    public void ModelShow(string name = null)
    {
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
    /// 模型部件控制
    /// </summary>
    /// <param name="name">名字为null，全部显示</param>
    public void BuJianShow(string name = null, System.Action<GameObject> todo = null)
    {
        bool first = true;
        if (name != null)//隐藏其他的模型
        {
            foreach (Transform buJinaTs in model.transform)
            {
                if (!name.Equals(buJinaTs.name))
                {
                    buJinaTs.gameObject.SetActive(false);
                }
                else
                {
                    buJinaTs.gameObject.SetActive(true);

                    if (todo != null && first)
                    {
                        first = false;
                        todo(buJinaTs.gameObject);
                    }
                }
            }
        }
        else
        {
            // A null name shows every top-level part. The null check lets this run before Awake
            // has found the model.
            if (model != null)
            {
                foreach (Transform buJinaTs in model.transform)
                {
                    buJinaTs.gameObject.SetActive(true);
                }
            }
        }
    }
    #endregion
}
