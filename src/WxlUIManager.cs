/*
 * Sets up a two-canvas UI under this object. Awake finds the 2D back button, writes the four
 * main-menu labels into both the static and the animated button sets of the 3D main panel, and
 * caches the two title Text components. The remaining methods set the title, show or hide the back
 * button, store a main-button callback and return the two path prefixes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WxlUIManager : MonoBehaviour 
{
    private string ui3DPath = "UI/CanvasMenu/";
    private string ui2DPath = "UI/CanvasMenuCtr/";

    private GameObject backBtn;

    //3DUI主菜单按钮监听方法
    private Action mainBtnDo;

    /// <summary>
    /// Entry i labels btn_(i+1), so the four entries fill btn_1 to btn_4 in order.
    /// </summary>
    private string[] maniUIName = {"实验仪器", "实验原理", "动手操作", "注意事项" };

    private System.Text.StringBuilder tempPath = new System.Text.StringBuilder();

    private Text mainName_1;
    private Text mainName_2;


    private void Awake()
    {
        backBtn = transform.Find(ui2DPath + "Back").gameObject;    //2DUI的返回按钮

        //遍历添加3DUI主页面按钮文本
        for (int i = 0; i < maniUIName.Length; i++)
        {
            tempPath.Length = 0;
            tempPath.Append(ui3DPath + "MainPanel/mian_windows/BtnParent/btn_" + (i + 1) + "/Text");
            // Missing label objects are skipped, but the back button and both title objects are
            // looked up without a check, so they must exist.
            if (transform.Find(tempPath.ToString()) != null)
            {
                transform.Find(tempPath.ToString()).GetComponent<Text>().text = maniUIName[i];
            }

            tempPath.Length = 0;
            tempPath.Append(ui3DPath + "MainPanel/mian_windows/mian_windowsAni/BtnParentAni/btn_" + (i + 1) + "/btn_" + (i + 1) + "_Text");
            if (transform.Find(tempPath.ToString()) != null)
            {
                transform.Find(tempPath.ToString()).GetComponent<Text>().text = maniUIName[i];
            }
        }

        mainName_1 = transform.Find("UI/CanvasMenu/MainPanel/mian_windows/TitleText").GetComponent<Text>();
        mainName_2 = transform.Find("UI/CanvasMenu/MainPanel/mian_windows/mian_windowsAni/TitleTextScale").GetComponent<Text>();

    }

    /// <summary>
    /// 设置大标题的
    /// </summary>
    /// <param name="animaorName"></param>
    public void SetMainName(string animaorName)
    {
        // Both title copies, the static one and the animated one, get the same text so they stay
        // in step.
        mainName_1.text = animaorName;
        mainName_2.text = animaorName;
    }

    /// <summary>
    /// 设置2DUI返回按钮的显示 默认true 显示
    /// </summary>
    /// <param name="isShow"></param>
    public void SetBackBtnShow(bool isShow= true)
    {
        backBtn.SetActive(isShow);
    }

    /// <summary>
    /// 设置3DUI主界面的按钮监听方法
    /// </summary>
    /// <param name="toDo"></param>
    public void SetMainBtnEvent(Action toDo)
    {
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
