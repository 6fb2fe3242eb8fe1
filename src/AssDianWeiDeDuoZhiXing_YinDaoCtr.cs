/*
 * Runs a guide that shows one hand object at a time, in array order and for 3 seconds each, and
 * hides itself after the last one. CloseYinDao stops that sequence and hides every hand.
 * CloseYinDaoAndText also deactivates this object, which is what the click responders call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssDianWeiDeDuoZhiXing_YinDaoCtr : MonoBehaviour {

    public GameObject[] hands;
	// Use this for initialization
	void Start () {
        StartCoroutine(YinDaoCtr());
	}

    void SetActive(int Num)
    {
        for (int i = 0; i < hands.Length; i++)
        {
            hands[i].SetActive(false);
        }
        hands[Num].SetActive(true);
    }

    IEnumerator YinDaoCtr()
    {
        for (int i = 0; i < hands.Length; i++)
        {
            SetActive(i);
            yield return new WaitForSeconds(3);
            if (i== hands.Length-1)
            {
                CloseYinDaoAndText();
            }
        }
    }

    public void CloseYinDao()
    {
        StopAllCoroutines();
        for (int i = 0; i < hands.Length; i++)
        {
            hands[i].SetActive(false);
        }
    }
    public void CloseYinDaoAndText()
    {
        CloseYinDao();
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
