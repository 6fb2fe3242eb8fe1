/*
 * Drives a six-cell number readout and a pop-up animation. CharToIntArray turns a positive value
 * into six sprite indexes, one per shuzi child found at Start, with 10 standing for the decimal
 * point. aniDo moves and scales the ani object and raises PointerClickEts when the scaling ends.
 */
using System.Globalization;
using UnityEngine;
using DG.Tweening;

public class shuzictr : MonoBehaviour
{
    public shuzi[] sixshuzi;
    public int jingdu = 20;
    public float zuida = 999.99f;
    public float neirong;
    public int[] toIndexs;
    public float zhengQue = 498.58f;
    public float zuixiao;
    public GameObject ani;
    Vector3 posBase;
    public float aniTo = 734f;
    public char[] wode;


    public event ar_wulishiyan_shiboqi.myClickHandle PointerClickEts;
    public void aniDo()
    {
        ani.transform.DOLocalMoveY(aniTo, 4).OnStart(startIni);
        // The two tweens run together: the event fires after the 2-second scale, while the
        // 4-second move continues.
        ani.transform.DOScale(new Vector3(5, 5, 5), 2).OnComplete(OnPointerCLickEts);

    }

    public void OnPointerCLickEts()
    {
        if (PointerClickEts != null)
        {
            PointerClickEts();
        }
    }

    void startIni()
    {
        ani.SetActive(true);
        ani.transform.localPosition = posBase;
        ani.transform.localScale = new Vector3(2, 2, 2);
    }
    // Use this for initialization
    void Start()
    {
        posBase = ani.transform.localPosition;
        // Start must run before CharToIntArray, which writes toIndexs and reads sixshuzi.
        toIndexs = new int[6];
        ani.SetActive(false);
        sixshuzi = GetComponentsInChildren<shuzi>();
        wode = new char[6];
    }
    public void aniClose()
    {
        ani.SetActive(false);
    }
    public void AniMove()
    {
       


    }
    void wahaha()
    {
        wode = neirong.ToString().ToCharArray();

    }

    public void CharToIntArray(float neirongs)
    {
        // Zero or negative values leave the display unchanged.
        if (neirongs > 0)
        {

            // Example: 498.58 is already six characters and gives indexes 4, 9, 8, 10, 5, 8. 3.5
            // is padded to 003.50. 1234.5 becomes 1234.50 and keeps only its last six characters,
            // 234.50.
            string temppp = neirongs.ToString("0.00", CultureInfo.InvariantCulture);

            temppp = temppp.PadLeft(6, '0');
            temppp = temppp.Substring(temppp.Length - 6, 6);
            wode = temppp.ToString().ToCharArray();

            int pos = 100;
            for (int i = 0; i < wode.Length; i++)
            {
                if (wode[i] == '.')
                {
                    pos = i;
                }
            }
            if(pos != 100)
            {
            toIndexs[3] = 10;
            toIndexs[4] = int.Parse(wode[4].ToString());
            toIndexs[5] = int.Parse(wode[5].ToString());
            toIndexs[0] = int.Parse(wode[0].ToString());
            toIndexs[1] = int.Parse(wode[1].ToString());
            toIndexs[2] = int.Parse(wode[2].ToString());
            }
            for (int i = 0; i < 6; i++)
            {

                sixshuzi[i].ToSprite(toIndexs[i]);

            }
        }


    }

    // Update is called once per frame
    void Update()
    {
        // While X is held, the readout is refreshed from neirong every frame.
        if (Input.GetKey(KeyCode.X))
        {
            CharToIntArray(neirong);
        }
    }
}
