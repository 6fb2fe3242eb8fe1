/*
 * Flashes the attached UI Image between an opaque colour and the same colour at zero alpha a set
 * number of times, then restores colorIni and runs an optional callback. Ini and Ting cancel a
 * running flash and restore the colour.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class ar_shuxue_ShanShuoAndEvent : MonoBehaviour
{

    Image ima;
    public float detlatime = 0.2f;

    public int count = 4;

    public Color colorIni = Color.white;
    Color colorTo = new Color(1, 0.2f, 0f, 1);
    void Start()
    {
        ima = GetComponent<Image>();
    }
    #region 
    public void Shan(System.Action ac = null)
    {

        StartCoroutine(shanEvents(ac));
    }

    /// <summary>
    /// Each pass takes 2 × detlatime, so the defaults give 4 × 0.4 = 1.6 s; a count of 0 goes
    /// straight to colorIni.
    /// </summary>
    IEnumerator shanEvents(System.Action ac = null)
    {
        for (int a = 0; a < count; a++)
        {
            ima.color = colorTo;
            yield return new WaitForSeconds(detlatime);
            ima.color = new Color(1, 0.2f, 0f, 0);
            yield return new WaitForSeconds(detlatime);
        }
        ima.color = colorIni;
        if (ac != null)
        {
            ac();
        }
    }
    #endregion
    /// <summary>
    /// 将自己的颜色还原，且内部执行方法立刻停止
    /// </summary>
    public void Ini()
    {
        StopAllCoroutines();
        // Falls back to GetComponent when Start has not run yet and ima is still unset.
        if (ima)
        {
            ima.color = colorIni;
        }
        else
        {
            this.GetComponent<Image>().color = colorIni;
        }
    }

    public void Ting()
    {
        StopAllCoroutines();
        if (ima)
        {
            ima.color = colorIni;
        }
        else
        {
            this.GetComponent<Image>().color = colorIni;
        }

    }




}
