/*
 * Spawns timed copies of the fxObj template under this object. In Once mode, one copy plays when
 * the object is enabled and the object then deactivates itself after showTime seconds. In Loop
 * mode, a new copy appears every 3 seconds while the object stays enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FxCtrl : MonoBehaviour
{
    public enum Fx
    {
        Once,
        Loop
    }
    public GameObject fxObj;
    public Fx fx;
    public float showTime=3;
    private float timer;
    public bool isInitShow;
    void Start()
    {
        // Hides the template so only the spawned copies are seen.
        if(fxObj!=null)
            fxObj.SetActive(false);
        isInitShow = true;
    }
    void Update()
    {
        if(fx.Equals(Fx.Loop))
        {
            timer += Time.deltaTime;
            // The loop interval is fixed at 3 seconds and does not depend on showTime, so with
            // showTime 5 two copies overlap for 2 seconds.
            if(timer>=3)
            {
                timer = 0;
                ShowFxOnce();
            }
        }
    }
    /// <summary>
    /// The first OnEnable runs before Start, so nothing spawns on the first activation unless
    /// isInitShow was already set in the Inspector.
    /// </summary>
    private void OnEnable()
    {
        if(isInitShow)
        {
            ShowFxOnce();
            switch (fx)
            {
                case Fx.Once:
                    StartCoroutine(Waite());
                    break;
                case Fx.Loop:
                    timer = 0;
                    break;
                default:
                    break;
            }
        }
       
    }
    private void ShowFxOnce()
    {
        GameObject gameObject = Instantiate(fxObj);
        gameObject.transform.SetParent(base.gameObject.transform);
        gameObject.SetActive(true);
        // Each copy destroys itself showTime seconds after it is spawned.
        Destroy(gameObject, showTime);
    }
    IEnumerator Waite()
    {
        yield return new WaitForSeconds(showTime);
        gameObject.SetActive(false);
    }
}
