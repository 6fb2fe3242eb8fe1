/*
 * Keeps the back-button object under the 2D canvas path and shows or hides it on request. It also
 * stores a home-button action and returns the two canvas path prefixes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/*
 * 说明：UI管理器
 */
public class UIMangerGai_shiboqi2 : MonoBehaviour
{
    //2D节点全局变量
    GameObject backBtn;

    //主页按钮函数
    private System.Action mainBtnDo;

    //20171212添加 下一个大场景路径替换
    string ui3DPath = "UI/CanvasMenu/";
    /// <summary>
    /// Awake joins this prefix with "Back", so the object must have a UI/CanvasMenuCtr/Back child.
    /// </summary>
    string ui2DPath = "UI/CanvasMenuCtr/";
    void Awake()
    {
        backBtn = transform.Find(ui2DPath + "Back").gameObject;

    }

    public void SetBackBtnShow(bool isShow=true)
    {
        backBtn.SetActive(isShow);
    }

    //设置主页按钮函数
    public void SetMainBtnEvent(System.Action toDo)
    {
        // Replaces any earlier action; only one is kept.
        mainBtnDo = toDo;
    }

    public string Get3DPath()
    {
        return ui3DPath;
    }
    public string Get2DPath()
    {
        return ui2DPath;
    }
}
