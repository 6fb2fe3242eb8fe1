/*
 * Handles clicks on a circuit switch and reports its state to the controller on the object named
 * Canvas. The first click runs a setup chosen by the object's name, SB1 to SB4, and every later
 * click calls CheckDiDi instead. Each click then flips the switch animation and records the name
 * with an OPEN or CLOSE suffix in the dictionary picked by myChoice. Finally it writes a word into
 * myDic and has the controller re-check its state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;


/// <summary>
/// Selects which of the controller's dictionaries DianLuCtr writes this switch's state into.
/// </summary>
public enum DianluChoice
{
    HuiluOne,
    HuiluTwo,
    HuiluThree,
    HuiluOneShang
}


public class AssDianGongDianZi_WhenClick : MonoBehaviour,IPointerClickHandler {
    AssDianGongDianZi_DianLuCtr myCtr;
    public DianluChoice myChoice = DianluChoice.HuiluOne;
    public Text mytext;
    /// <summary>
    /// Start resets this to 0, so it reads 1 after the increment on the first click.
    /// </summary>
    public int index;
    private Animator ThisAni;
    public GameObject tiaoguo;
    private bool bls;
    public bool isChangKai;
    /// <summary>
    /// The animator state on layer 0 that counts as already open when a click arrives.
    /// </summary>
    public string AniOpenName = "SB1OPEN";
    public string AniOpenBoolPar = "sb1open";
    public string AniCloseBoolPar = "sb1close";
    /// <summary>
    /// When false, the open and close branches swap, so a click outside AniOpenName sets the close
    /// parameters and records CLOSE.
    /// </summary>
    public bool StartAni = true;

	// Use this for initialization
    void Start() {
        Debug.Log("" + false + "-" + 1 + "-" + 2 + "-" + true + "");
        index = 0;
        myCtr = GameObject.Find("Canvas").GetComponent<AssDianGongDianZi_DianLuCtr>();
        ThisAni = transform.GetComponent<Animator>();
    }

    /// <summary>
    /// Raises the controller's guide count and waits for its animation time. It shows yindao5 only
    /// if the count is still below 2 at that point; from 0, the first call sees 1 and shows it, and
    /// the second sees 2 and does not. The count is read after the wait, so two calls started
    /// within that time both skip it.
    /// </summary>
    IEnumerator SetActive()
    {
        myCtr.indexyinDao++;
        yield return new WaitForSeconds(myCtr.time_AniOverChangePar);

        if (myCtr.indexyinDao< 2)
        {
            myCtr.yindao5.SetActive(true);
            myCtr.test();
        }
    }

    

    /// <summary>
    /// Matches the exact GameObject name, and any other name changes nothing. SB3 and SB4 also
    /// clear the flags of SB1 and SB2, and SB2 and SB3 start the guide coroutine.
    /// </summary>
    void FirstCheck()
    {
        if (this.name == "SB1")
        {
            myCtr.Sb1Click = true;
            myCtr.SetParent(3);
        }
        if (this.name == "SB2")
        {
            myCtr.Sb2Click = true;
            myCtr.SetParent(0);

            StartCoroutine(SetActive());

        }
        if (this.name == "SB3")
        {
            myCtr.Sb3Click = true;
            myCtr.Sb1Click = false;
            myCtr.Sb3Click2 = false;
            myCtr.SetParent(0);
            StartCoroutine(SetActive());

            if (tiaoguo)
            {
                tiaoguo.SetActive(false);
            }

        }
        if (this.name == "SB4")
        {
            myCtr.Sb4Click = true;
            myCtr.Sb2Click = false;
            myCtr.Sb4Click2 = false;
            myCtr.SetParent(2);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        index++;
        if (index < 2)
        {
            FirstCheck();

        }
        else
        {
            myCtr.CheckDiDi();
        }
        if (mytext)
        {
            mytext.text = "click";
        }

        // The direction comes from the animator's current state on layer 0; any state other than
        // AniOpenName is treated as closed, so the click opens it.
        if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(AniOpenName))
        {
            if (StartAni)
            {
                GetComponent<Animator>().SetBool(AniCloseBoolPar, false);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, true);
                DianLuCtr(this.name + "OPEN");

            }
            else
            {
                DianLuCtr(this.name + "CLOSE");
                GetComponent<Animator>().SetBool(AniCloseBoolPar, true);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, false);
            }

        }
        else
        {
            if (StartAni)
            {
                DianLuCtr(this.name + "CLOSE");
                GetComponent<Animator>().SetBool(AniCloseBoolPar, true);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, false);
            }
            else
            {
                DianLuCtr(this.name + "OPEN");
                GetComponent<Animator>().SetBool(AniCloseBoolPar, false);
                GetComponent<Animator>().SetBool(AniOpenBoolPar, true);

            }

        }

        DicForWord();
    }

    /// <summary>
    /// Inserts or overwrites the entry keyed by this object's name, so each switch holds one entry
    /// per dictionary; for example, SB1 on HuiluOne opening stores SB1OPEN. The default branch
    /// writes nothing.
    /// </summary>
    void DianLuCtr(string num)
    {
        switch (myChoice)
        {
            case DianluChoice.HuiluOneShang:
                if (!myCtr.DianLuOneShang.ContainsKey(this.name))
                {
                    myCtr.DianLuOneShang.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuOneShang[this.name] = num;
                }
                break;
            case DianluChoice.HuiluOne:

                if (!myCtr.DianLuOne.ContainsKey(this.name))
                {
                    myCtr.DianLuOne.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuOne[this.name] = num;
                }
                break;
            case DianluChoice.HuiluTwo:

                if (!myCtr.DianLuTwo.ContainsKey(this.name))
                {
                    myCtr.DianLuTwo.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuTwo[this.name] = num;
                }
                break;
            case DianluChoice.HuiluThree:

                if (!myCtr.DianLuThree.ContainsKey(this.name))
                {
                    myCtr.DianLuThree.Add(this.name, num);
                }
                else
                {
                    myCtr.DianLuThree[this.name] = num;
                }
                break;

            default:
                break;

        }
    }

    void PlayAniKaiGuan()
    {
        if (isChangKai)
        {
            ThisAni.SetBool(AniCloseBoolPar, false);
            ThisAni.SetBool(AniOpenBoolPar, true);
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "OPEN";
            }
        }
        else
        {
            ThisAni.SetBool(AniCloseBoolPar, true);
            ThisAni.SetBool(AniOpenBoolPar, false);
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "CLOSE";
            }
        }
    }
    /// <summary>
    /// Writes CLOSE when isChangKai is true and OPEN otherwise, whatever direction was just
    /// animated, and only for keys myDic already holds. The controller's check runs even when
    /// nothing was written.
    /// </summary>
    void DicForWord()
    {
        if (isChangKai)
        {
            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "CLOSE";
            }
        }
        else
        {

            if (myCtr.myDic.ContainsKey(this.name))
            {
                myCtr.myDic[this.name] = "OPEN";
            }
        }
        myCtr.CheckForChangKai();
    }





}
