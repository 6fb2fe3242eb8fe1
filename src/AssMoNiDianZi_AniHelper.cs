/*
 * Each time the object is enabled, a coroutine flashes Red on and off rotateCount times, WaitTime
 * seconds per phase, then holds Red once more, shows Black and hides its own GameObject; disabling
 * resets Red off and Black on.
 */
using UnityEngine;
using System.Collections;

public class AssMoNiDianZi_AniHelper : MonoBehaviour {

    public GameObject Red;
    public GameObject Black;
    public float WaitTime = 0.2f;
    public int rotateCount = 2;



    void OnEnable()
    {
        StartCoroutine(play(WaitTime));
    }
    void OnDisable()
    {
        Red.SetActive(false);
        Black.SetActive(true);
    }
    private IEnumerator play(float waitTime)
    {
        //闪烁N次
        for (int i = 0; i < rotateCount; i++)
        {
            Red.SetActive(true);
            Black.SetActive(false);
            yield return new WaitForSeconds(waitTime);
            Red.SetActive(false);
            yield return new WaitForSeconds(waitTime);
        }
        //闪烁中显为红色
        Red.SetActive(true);
        yield return new WaitForSeconds(waitTime);
        //变为隐藏状态
        Red.SetActive(false);
        Black.SetActive(true);
        // Hiding itself ends the run; enabling it again restarts the flashing through OnEnable.
        this.gameObject.SetActive(false);
        
        
        

        
    }
}
