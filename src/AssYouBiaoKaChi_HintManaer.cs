/*
 * Turns one of four hint objects on or off according to an ObjChoice value, and can punch-animate
 * TuoDongKaiChiAni toward the origin with iTween.
 */
using UnityEngine;
using System.Collections;

public class AssYouBiaoKaChi_HintManaer : MonoBehaviour
{
    private ObjChoice myChoice;
    public GameObject coinAni;
    public GameObject TuoDongKaiChiAni;
    public GameObject Canvasyidonghuakuai;
    public GameObject Canvasyidongmoxing;

    void Start()
    {
        // This replaces any inspector value. GameObject.Find returns null if Canvascoin is
        // inactive at Start, and the CoinHint case then throws.
        coinAni = GameObject.Find("Canvascoin");
    }

    public void ObjOpenOrClose(ObjChoice myChoice,bool mybool)
    {

        switch (myChoice)
        {
            case ObjChoice.CoinHint:

                coinAni.SetActive(mybool); break;

            case ObjChoice.YouBiaoYiDong:

                TuoDongKaiChiAni.SetActive(mybool); break;

            case ObjChoice.HuaKuaiYiDong:

                Canvasyidonghuakuai.SetActive(mybool); break;

            case ObjChoice.MoXingYiDong:

                Canvasyidongmoxing.SetActive(mybool); break;

            default:break;
        }
    }

     void YouBiaoMoveAni()
    {
        Hashtable par = new Hashtable();
        // Punch easing toward Vector3.zero over 2 seconds, starting after a 0.1-second delay.
        par.Add("easeType", iTween.EaseType.punch);
        par.Add("delay", 0.1f);
        par.Add("time", 2f);
        par.Add("position", Vector3.zero);
        iTween.MoveTo(TuoDongKaiChiAni, par);
    }

    void Update()
    {
    }
}
