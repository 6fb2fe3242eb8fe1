/*
 * Drives part-by-part viewing of a model through a row of bottom-menu buttons. Awake finds the
 * model, two shader materials and the buttons, hooks every button to the click handler with its
 * own name, and records each MeshRenderer material under the model in depth-first order. A click
 * on a new name resets the camera, hides and re-shows parts, and restores the recorded materials.
 * Clicks then alternate between a focus step (swap materials on the named parts, move the camera,
 * re-show all top-level parts) and a restore step. The restore step walks the hierarchy in the
 * same order as the recording and pairs renderers to materials through the shared index field.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class JieGouRenZhiManagerGai_shiboqi : MonoBehaviour 
{
    //材质保存和减淡材质参数
    private Material materialBase;
    /// <summary>
    /// Taken from Shader/Base, but nothing in this class reads it.
    /// </summary>
    private Material materialShow;

    //模型获取材质保存
    List<Material> allMaterial;
    //模型节点
    GameObject model;
    //parant节点
    GameObject allBtnParent;
    /// <summary>
    /// Every direct child of the button parent, all hooked to the same handler in Awake.
    /// </summary>
    List<GameObject> allBtn;

    //二级菜单状态
    int erJiState;

    /// <summary>
    /// Name of the last clicked button, compared against each new click.
    /// </summary>
    StringBuilder tempBtnName; 

    /// <summary>
    /// Read position in allMaterial, shared across the recursive MaterialRe calls, so it cannot be
    /// a local.
    /// </summary>
    int index;
    public void Awake()
    {
        WxlDebug.Debu.Log("结构认知管理器初始化");
        // These Find calls throw if a path is missing, so the scene must contain these exact child
        // paths.
        model = transform.Find("BaseModel/MoveObj/Model").gameObject;
        materialBase = transform.Find("Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = transform.Find("Shader/Base").GetComponent<MeshRenderer>().material;
        allBtnParent = GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent").gameObject;
   
        allBtn = new List<GameObject>();
        foreach (Transform childTran in allBtnParent.transform)
        {
            allBtn.Add(childTran.gameObject);
        }
        // The callback passes the button object's name, so each button name must equal the name of
        // a model part.
        DraButtonManager.AddButton(allBtn, (m) => { ErJiErJijieGouRenZhGai(m.name); });
        //结构运行操作状态指示   
        erJiState = 0;

        tempBtnName = new StringBuilder();
        tempBtnName.Length = 0;
        // Must run after model is assigned, because it walks model's hierarchy.
        ObjMaterialRember();


    }
    //重置私有数据
    private void ObjMaterialRember()
    {
        if (allMaterial==null)
        {
            allMaterial = new List<Material>();
        }
        // Clearing keeps the list from holding a second copy of every material if this runs again.
        allMaterial.Clear();
        MaterialRember(model);

    }

    //遍历模型 记录模型材质
    private void MaterialRember(GameObject objMaterial)
    {
        // Parent before children: a child's renderer is recorded before anything under that child,
        // which is the order MaterialRe repeats.
        foreach (Transform child in objMaterial.transform)
        {
            if (child.GetComponent<MeshRenderer>()  != null)
            {
                allMaterial.Add( child.GetComponent<MeshRenderer>().material);
            }
            if (child.childCount != 0)
            {
                MaterialRember(child.gameObject);
            }
        }
    }


    //减淡非选择的
    private void MaterialShowNew(string name)
    {
        MaterialShowNew(model, name);
    }

    //结构认知减淡
    private void MaterialShowNew(GameObject objMaterial, string name)
    {
        foreach (Transform child in objMaterial.transform)
        {
           // Matches at any depth, and every renderer with the name gets materialBase, not just
           // the first.
           if (child.GetComponent<MeshRenderer>() != null && child.GetComponent<MeshRenderer>() != null && child.name.Equals(name))
            {
                child.GetComponent<MeshRenderer>().material = materialBase;
            }
 
            if (child.childCount != 0)
            {
                MaterialShowNew(child.gameObject, name);
            }
        }
    }

    private void MaterialRe()
    {
        // Restarting at 0 is what lines the walk up with the start of allMaterial; without it a
        // second restore would read past the end of the list.
        index = 0;
        MaterialRe(model);
    }

    //材质恢复
    private void MaterialRe(GameObject objMaterial)
    {
        if (objMaterial != null)
        {
            foreach (Transform child in objMaterial.transform)
            {
                // Renderers must be the same ones, in the same order, as when they were recorded,
                // or materials land on the wrong parts or the index runs out of range.
                if (child.GetComponent<MeshRenderer>() != null && allMaterial != null)
                {
                    child.GetComponent<MeshRenderer>().material = allMaterial[index];
                    index++;
                }

                if (child.childCount != 0)
                {
                    MaterialRe(child.gameObject);
                }
            }
        }
    }





    //二级菜单点击
    void ErJiErJijieGouRenZhGai(string name)
    {
		

        ManagerCtrlGai_shiboqi.SoundManager.Play(name);
        // Stops any coroutine still running on this component from an earlier click.
        StopAllCoroutines();
        //如果按钮名字不同  需要归位 状态重置 停止上次播放的  调出设备
        if (name != tempBtnName.ToString())
        {
            ManagerCtrlGai_shiboqi.CameraManager.ReshGuiWei();
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;

            // Hides the top-level child named after the button and activates all the others.
            BuJianShowNew(true, name);

            //新交互归位

            MaterialRe();
        }

        switch (erJiState)
        {
            //上次按钮点击相同按钮
            case 0:
                //显示对应结构图
                ModelShow(name);
                //旋转摄像机
                foreach (Transform child in model.transform)
                {
                    // Only direct children of the model are compared, and the camera goes to the
                    // first match; with no match it stays where ReshGuiWei put it.
                    if (name.Equals(child.name))
                    {
                        //旋转摄像机
                        WxlHelper.MoveTo(ManagerCtrlGai_shiboqi.CameraManager.GetCamera(), 0.5f, child.transform.position);
                        break;
                    }
                }
                print("new 0");
                //去掉对应部件
                BuJianShowNew(false, name);
                break;
            case 1:
                ManagerCtrlGai_shiboqi.CameraManager.ReshGuiWei();
                //全部显示
                BuJianShowNew(false, name);
                //新交互
                print("new 1");
                MaterialRe();
                break;
            default:
                break;
        }
        // The state only takes the values 0 and 1, so clicks on the same button alternate between
        // focus and restore.
        erJiState++;
        if (erJiState >= 2)
        {
            erJiState = 0;
        }
    }

    //结构展示
    public void ModelShow(string name = null)
    {
        // A null name means a full material restore, which is how BaseState uses it.
        if (name != null)
        {
            MaterialShowNew(name);
        }
        else
        {
            MaterialRe();
        }
    }


    //新交互
    public void ModelShowNew(string name = null)
    {
        // Unlike ModelShow, a null name does nothing.
        if (name != null)
        {
            MaterialShowNew(name);
        }
    }





    //部件三角按钮点击
    public void BuJianShow(string name = null, System.Action<GameObject> todo = null)
    {
        BuJianShowNew(true, name);
    }

    //核心思路
    //重置false关闭
    //非重置   开  关
    //新交互
    public void BuJianShowNew(bool isReset, string name = null, System.Action<GameObject> todo = null)
    {
        Debug.Log("BuJianShowNew="+name);
        // Every branch below touches only direct children of the model.
        if (name != null)
        {
            //重置
            if (isReset)
            {
                Debug.Log( "isReset");
                foreach (Transform child in model.transform)
                {

                    if (name.Equals(child.name))
                    {
                        Debug.Log("Equals1="+name);
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                }
            }
            //开关
            else
            {
                Debug.Log("isReset01");
                foreach (Transform child in model.transform)
                {
                    if (name.Equals(child.name))
                    {
                        child.gameObject.SetActive(true);
                        Debug.Log("Equals2="+name);
                    }
                    else
                    {
                        // Both branches activate the child, so with isReset false every top-level
                        // child ends up shown.
                        child.gameObject.SetActive(true);
                    }
                }
            }
           

        }
        else
        {
            Debug.Log("09");
            foreach (Transform child in model.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }

}
