/*
 * Supplies display labels for model parts and handles a two-level back button. SetName looks up a
 * clicked object's name in the fixed table that ColloctName fills. While index is 0 the back
 * button calls ResetSceneButton.Close; once IndexChange sets index to 1, it instead runs Ini. Ini
 * clears the game's selection list, hides close, shows open and sets index back to 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssXiDaoTou_NameManager : MonoBehaviour {
    public UnityEngine.UI.Button back;
    public AssXiDaoTou_MyGameCtr myctr;
    public GameObject[] close;
    public GameObject[] open;

    public int index = 0;

    Dictionary<string, string> myDic = new Dictionary<string, string>();
    // Use this for initialization
    private void Awake()
    {
        ColloctName();
        back.onClick.AddListener(backEvent);
    }

    public void IndexChange()
    {
        index = 1;
    }

    private void Ini()
    {
        index = 0;
        // Clears myctr.core's selection list when myctr.myList is not null.
        myctr.buttonResetForOther();
        if (close.Length>0)
        {
            for (int i = 0; i < close.Length; i++)
            {
                close[i].SetActive(false);
            }
        }
        if (open.Length > 0)
        {
            for (int i = 0; i < open.Length; i++)
            {
                open[i].SetActive(true);
            }
        }
       
    }
    private void backEvent()
    {
        if (index == 0)
        {
            ResetSceneButton.Close();
        }
        else
        {
            Ini();
        }
       
    }



    /// <summary>
    /// Keys must match GameObject names exactly, including the full-width parentheses in some of
    /// them; a repeated key would make Add throw in Awake.
    /// </summary>
    void ColloctName()
    {
        myDic.Add("dailun", "皮带轮");
        myDic.Add("dianquan(zuo)", "调整环");
        myDic.Add("duangai(zuo)", "端盖");
        myDic.Add("duangai(you)", "端盖");
        myDic.Add("zhanquan(zuo)", "毡圈");
        myDic.Add("zhanquan(you)", "毡圈");
        myDic.Add("gundongzhoucheng(zuo)", "滚动轴承");
        myDic.Add("gundongzhoucheng(you)", "滚动轴承");
        myDic.Add("zhuangzhou", "轴");
        myDic.Add("dangquan", "调整环");
        myDic.Add("xiaoding", "销钉");
        myDic.Add("luoding（M6*18）", "螺钉");
        myDic.Add("zuoti", "座体");
        myDic.Add("jian（zuo）", "键");
        myDic.Add("jian（you）", "键");
        myDic.Add("xiaodaotou", "铣刀头");
        myDic.Add("luoding002", "螺钉");
        myDic.Add("luoding003", "螺钉");
        myDic.Add("luoding004", "螺钉");
        myDic.Add("luoding005", "螺钉");
        myDic.Add("luoding006", "螺钉");
        myDic.Add("luoding007", "螺钉");
        myDic.Add("luoding008", "螺钉");
        myDic.Add("luoding009", "螺钉");
        myDic.Add("luoding010", "螺钉");
        myDic.Add("luoding011", "螺钉");
        myDic.Add("luoding012", "螺钉");
        myDic.Add("luoding013", "螺钉");
    }

    public string SetName(string str)
    {
        print("setname_" + str);

        // Unknown names return null, which the click handler writes straight into its Text.
        if (myDic.ContainsKey(str) && myDic[str]!=null)
        {
            return myDic[str];
        }
        else
        {
            return null;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
