/*
 * Gives two groups of UI buttons, main and second, a selected look for the button that was clicked
 * last. Start restores every button's default sprite or tint and text color. It then passes each
 * list to DraButtonManager.AddButton with a callback that receives the clicked GameObject. The
 * callback stores that button in tempBtn and repaints it. A main click resets both groups. A
 * second click resets only the second group.
 */
using System.Collections.Generic;
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class BtnManager : MonoBehaviour
{
    public Color mainTextColor; //按钮上的字的颜色
    public Color mainTextChangeColor;
    public Color secondTextColor; //按钮上的字的颜色
    public Color secondTextChangeColor;
    public Color secondColor; //按钮的颜色

    public Sprite mainDefaultSprite;
    public Sprite mainChoiceSprite;//按钮选中的图片
    public Sprite secondDefaultSprite;
    public Sprite secondChoiceSprite;//按钮选中的图片

    public List<GameObject> allMainBtn; //全部按钮
    public List<GameObject> allSecondBtn; //全部按钮

    /// <summary>
    /// Written by MainEvents or SecondEvents just before ChangeMainBtn or ChangeSecondBtn reads it,
    /// so it holds the button from the current click.
    /// </summary>
    private UnityEngine.UI.Button tempBtn;//选中的按钮
    private int index ; //默认选中按钮的

    private void Start()
    {
        // Defaults are applied first, and the click callbacks are registered after that.
        AllIni();
        IniBtn();
    }

    public void IniBtn() //添加所有按钮和点击事件
    {
        DraButtonManager.AddButton(allMainBtn, (m) =>
        {
            MainEvents(m);
        });
        DraButtonManager.AddButton(allSecondBtn, (m) =>
        {
            SecondEvents(m);
        });
    }
    public void AllIni() //所有初始化
    {
        tempBtn = null;
        index = 0;
        MainIni();
        SecondIni();
    }
    private void MainEvents(GameObject Btn) //点击时的功能
    {
        tempBtn = Btn.GetComponent<UnityEngine.UI.Button>();
        ChangeMainBtn();
    }

    private void SecondEvents(GameObject Btn) //点击时的功能
    {
        tempBtn = Btn.GetComponent<UnityEngine.UI.Button>();
        ChangeSecondBtn();
    }

    public void MainIni()
    {
        for (int i = 0; i < allMainBtn.Count; i++)
        {
            allMainBtn[i].GetComponent<UnityEngine.UI.Image>().sprite = mainDefaultSprite; //设置默认按钮精灵图
            // Each button needs a direct child named "Text" with a Text component, because Find
            // returns null otherwise and this line throws.
            allMainBtn[i].transform.Find("Text").GetComponent<UnityEngine.UI.Text>().color = mainTextColor; //设置默认按钮文字颜色
        }
    }
    public void SecondIni()
    {
        for (int i = 0; i < allSecondBtn.Count; i++)
        {
            // With no default sprite set, the second group is tinted with secondColor instead, and
            // ChangeSecondBtn makes the same choice.
            if (secondDefaultSprite != null)
                allSecondBtn[i].GetComponent<UnityEngine.UI.Image>().sprite = secondDefaultSprite; //设置默认按钮精灵图
            else
                allSecondBtn[i].GetComponent<UnityEngine.UI.Image>().color = secondColor; //设置默认按钮颜色
            allSecondBtn[i].transform.Find("Text").GetComponent<UnityEngine.UI.Text>().color = secondTextColor; //设置默认按钮文字颜色
        }
    }

    private void ChangeMainBtn()
    {
        MainIni();
        // Clearing both groups means a main click also removes any highlight in the second group.
        SecondIni();
        if (tempBtn != null)
        {
            tempBtn.GetComponent<UnityEngine.UI.Image>().sprite = mainChoiceSprite; //设置选中按钮精灵图
            tempBtn.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().color = mainTextChangeColor; //设置选中按钮文字颜色
        }

    }


    private void ChangeSecondBtn()
    {
        // The main group is not reset here, so clicking main A and then second B leaves both A and
        // B highlighted.
        SecondIni();
        if (tempBtn != null)
        {
            // This tests the default sprite rather than the choice sprite, matching SecondIni.
            // Without a default sprite, the selected button is tinted white.
            if (secondDefaultSprite != null)
                tempBtn.GetComponent<UnityEngine.UI.Image>().sprite = secondChoiceSprite; //设置选中按钮精灵图
            else
                tempBtn.GetComponent<UnityEngine.UI.Image>().color=Color.white; //设置按钮颜色
            tempBtn.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().color = secondTextChangeColor; //设置选中按钮文字颜色
        }

    }

    private void Update()
    {

    }
}
