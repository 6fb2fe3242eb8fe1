/*
 * Maps part keys to Chinese display names. Awake fills the table, and SetName logs the key it is
 * given and returns the matching name, or null when the key is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssHuaFaJiHe_NameManger : MonoBehaviour {
    Dictionary<string, string> myDic = new Dictionary<string, string>();
    // Use this for initialization
    void Awake() {
        ColloctName();
    }

    void Start() {

    }
    void ColloctName() {
        // Each part appears twice, under a key with a "word" suffix and under the bare key, and
        // both map to the same text. The keys must stay unique, or Add throws during Awake.
        myDic.Add("luomuword", "螺母");
        myDic.Add("fatijietouword", "阀体接头");
        myDic.Add("dianpianword", "垫片");
        myDic.Add("mifengquanword", "密封圈");
        myDic.Add("banshouword", "扳手");
        myDic.Add("faganword", "阀杆");
        myDic.Add("mifenghuanword", "密封环"); 
        myDic.Add("faxinqiuword", "阀芯球");
        myDic.Add("mi2fengquanword", "密封圈");
        myDic.Add("fatiword", "阀体");
        myDic.Add("luozhuword", "螺柱");


        myDic.Add("luomu", "螺母");
        myDic.Add("fatijietou", "阀体接头");
        myDic.Add("dianpian", "垫片");
        myDic.Add("mifengquan", "密封圈");
        myDic.Add("banshou", "扳手");
        myDic.Add("fagan", "阀杆");
        myDic.Add("mifenghuan", "密封环");
        myDic.Add("faxinqiu", "阀芯球");
        myDic.Add("mi2fengquan", "密封圈");
        myDic.Add("fati", "阀体");
        myDic.Add("luozhu", "螺柱");
        myDic.Add("sqqqqq", "sqqqqq");

    }
    /// <summary>
    /// 设置名字
    /// </summary>
    public string SetName(string str) {
        print("setname_" + str);
        string value;
        // The lookup is case-sensitive. Callers must handle null for any key not listed in
        // ColloctName.
        if (myDic.TryGetValue(str, out value) && value != null) {
            return value;
        }

        return null;
    }

    // Update is called once per frame
    void Update() {

    }
}
