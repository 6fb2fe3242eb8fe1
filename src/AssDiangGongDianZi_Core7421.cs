/*
 * Runs a 4-bit counter demo. A number from 1 to 10 typed into myfield sets how many counts play.
 * For each count i, it clears the ResultGroup texts, writes i and its binary digits one cell at a
 * time, pulses the cp animator, flips each cpAni whose bit changed, and picks sprites from the
 * bits and the parity of i. The coroutine is the only driver; sads restarts it from zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class AssDiangGongDianZi_Core7421 : MonoBehaviour
{
    GridLayoutGroup ResultGroup;
    Text[] ResultGroupText;
    public Button mybtn;
    public Text myfield;
    Image cp1, cp2, cp3, cp4;
    public Animator[] cpAni;
    public Animator cp;
    public Sprite[] mySprite;
    /// <summary>
    /// Sprite indices chosen per count; each is 0 to 3, so mySprite needs at least four entries.
    /// </summary>
    int Num1, Num2, Num3, Num4;
    public float Time_Clear = 1;
    public float Time_MeiHang = 2;
    public float Time_MeiGedetal = 0.2f;
    bool CanAni;
    /// <summary>
    /// Last bit shown by each of the four cpAni animators, used to play "ato0" only on a change.
    /// </summary>
    int[] backNum;
    private void Awake()
    {
        // Depends on an active object named "ResultGroup" existing when Awake runs.
        ResultGroup = GameObject.Find("ResultGroup").GetComponent<GridLayoutGroup>();
    }
    void Start()
    {
        ResultGroupText = ResultGroup.GetComponentsInChildren<Text>();
        Num1 = 0; Num2 = 0; Num3 = 0; Num4 = 0; backNum = new int[4];
        cp1 = cpAni[0].GetComponent<Image>();
        cp2 = cpAni[1].GetComponent<Image>();
        cp3 = cpAni[2].GetComponent<Image>();
        cp4 = cpAni[3].GetComponent<Image>();
    }

    /// <summary>
    /// Stopping coroutines first means a new input cancels any running count. ClampMax also sets
    /// CanAni, which picks between starting and showing the prompt.
    /// </summary>
    public void sads()
    {
        StopAllCoroutines();
        ClampMax(myfield.text);
        myfield.text = ClampMax(myfield.text.ToString());
        if (CanAni)
        {
            // Example: input 3 runs counts 0, 1, 2 and 3, because the count starts at 0.
            StartCoroutine(SetValue(1 + Convert.ToInt32(ClampMax(myfield.text.ToString()))));
        }
        else
        {
            myfield.text = "请输入CP脉冲频率（1-10）";
        }
    }
    /// <summary>
    /// Non-numeric input parses as 0 and is rejected. An accepted value returns myfield's current
    /// text, not the argument.
    /// </summary>
    string ClampMax(string cc)
    {
        int sad;
        try
        {
            sad = Convert.ToInt32(cc);
        }
        catch (System.Exception)
        {
            sad = 0;
        }
        if (sad < 11 && sad > 0)
        {
            CanAni = true;
            return myfield.text.ToString();
        }
        else
        {
            CanAni = false;
            return string.Empty;
        }
    }
    IEnumerator SetValue(int num)
    {
        for(int i = 0; i < num; i++)
        {
            for (int k = 0; k < ResultGroupText.Length; k++)
            {
                ResultGroupText[k].text = string.Empty;
            }
            yield return new WaitForSeconds(Time_Clear);
            for (int j = 0; j < ResultGroupText.Length; j++)
            {
                if (j==0)
                {
                    ResultGroupText[j].text = i.ToString();
                }
                else
                {
                    // Cell j shows bit j-1 of the 4-digit binary. Example: i = 5 gives "0101", so
                    // cells 1 to 4 show 0, 1, 0, 1.
                    ResultGroupText[j].text = Convert.ToString(i, 2).PadLeft(4, '0').Substring(j - 1, 1);
                }
                yield return new WaitForSeconds(Time_MeiGedetal);
            }
            yield return new WaitForSeconds(Time_MeiHang);
            // The clock pulse is skipped for count 0, the starting state.
            if (i != 0)
            {
                cp.Play("cpmove");
            }
            ResultGroupText[0].text = i.ToString();
            yield return new WaitForSeconds(1f);
            for (int kk = 0; kk < 4; kk++)
            {
                if (backNum[kk] != Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(kk, 1)))
                {
                    cpAni[kk].Play("ato0");
                    backNum[kk] = Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(kk, 1));
                }
            }
            for (int j = 0; j < ResultGroupText.Length; j++)
            {
                if (j == 0)
                {
                    continue;
                }
                // Even counts map bits to 0/2, 1/3, 0/2, 1/3 and odd counts swap the offsets.
                // Example: i = 5 (odd, "0101") gives sprites 1, 2, 1, 2.
                if (i % 2 == 0)
                {
                    Num1 = 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(0, 1));
                    Num2 = 1 + 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(1, 1));
                    Num3 = 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(2, 1));
                    Num4 = 1 + 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(3, 1));
                }
                else
                {
                    Num1 = 1 + 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(0, 1));
                    Num2 = 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(1, 1));
                    Num3 = 1 + 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(2, 1));
                    Num4 = 2 * Convert.ToInt32(Convert.ToString(i, 2).PadLeft(4, '0').Substring(3, 1));
                }
                cp1.sprite = mySprite[Num1];
                cp2.sprite = mySprite[Num2];
                cp3.sprite = mySprite[Num3];
                cp4.sprite = mySprite[Num4];
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    void Update()
    {

    }
}
