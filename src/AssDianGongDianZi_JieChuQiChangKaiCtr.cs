/*
 * Stores the AssDianGongDianZi_DianLuCtr found on the GameObject named Canvas when Start runs.
 */
using UnityEngine;

public class AssDianGongDianZi_JieChuQiChangKaiCtr : MonoBehaviour {
    private AssDianGongDianZi_DianLuCtr myCtr;
   
    void Start () {
        myCtr = GameObject.Find("Canvas").GetComponent<AssDianGongDianZi_DianLuCtr>();

    }

    void Update () {

    }
}
