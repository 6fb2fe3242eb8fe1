/*
 * Makes a draggable weight that snaps into a target slot. Awake copies the inspector mass into
 * ZhiLiang, records a base position and registers mouse dragging on the BoxCollider's object.
 * Pressing the weight turns off camera finger control, and releasing it turns control back on and
 * compares the distance to endPosition. enterState makes the down and up callbacks fire once per
 * crossing. SetEndPosition and SetUpDown must run before the first release.
 */
using UnityEngine;
using System;


public class WlsyFaMa : RenvozaWLSYObj {
    

    public int zhiLiang;

    public int ZhiLiang
    {
        get;

        set;
    }


    GameObject basePosition;
    BoxCollider baseBox;
    void Awake()
    {
        ZhiLiang = zhiLiang;
        RenvozaDebug.Debu.Log("砝码的质量为：",ZhiLiang.ToString());

        basePosition = RenvozaHelper.BasePosition(gameObject);

        baseBox = GetComponent<BoxCollider>();
        if (baseBox != null)
        {
            RenvozaHelper.AddMouseMove(baseBox.gameObject);
        }
    }




    enum EnterState
    {
        Nei,
        Wai
    }

    EnterState enterState = EnterState.Wai;
    GameObject endPosition;
    System.Action down;
    System.Action up;
    void Start () {
        RenvozaHelper.EventTriggerListener.Get(gameObject).onDown = (m)=>
        {
            RenvozaManagerCtrl.CameraManager.SetCanDo(false);
        };
        RenvozaHelper.EventTriggerListener.Get(gameObject).onUp = (m)=>
        {
            RenvozaManagerCtrl.CameraManager.SetCanDo(true);
            // A distance of 1.5 world units or less counts as inside. A release at 1.2 from
            // outside switches to Nei, calls down and snaps; another release at 1.0 only snaps
            // again.
            if (Vector3.Distance(gameObject.transform.position,endPosition.transform.position)<=1.5f)
            {
                if (enterState == EnterState.Wai)
                {
                    enterState = EnterState.Nei;
                    down();
                }
                Move(endPosition);
            }
            else
            {
                // Leaving calls up and returns the weight to its base position only if it was
                // inside before.
                if (enterState == EnterState.Nei)
                {
                    enterState = EnterState.Wai;
                    up();
                    GuiWei();
                }
            }
        };
	}

    public override void GetMessage(string data)
    {
        RenvozaDebug.Debu.Log("砝码接收数据：", data);
    }

    public void SetEndPosition(GameObject obj)
    {

        if (obj!=null)
        {
            endPosition = obj;
        }
    }
    public void SetUpDown(System.Action down, System.Action up)
    {
        this.down = down;
        this.up = up;
    }
    public float GetWeightQuality()
    {
        return ZhiLiang;
    }
    public void GuiWei()
    {

        RenvozaHelper.GuiWei(gameObject,basePosition);
    }
    public void Move(GameObject obj)
    {
        // After 0.2 seconds the weight is moved under the target's parent and takes the target's
        // local position, so it lands on the slot.
        StartCoroutine(RenvozaHelper.WaitTimeDo(0.2f,()=>
        {
            this.gameObject.transform.parent = obj.transform.parent;
            this.gameObject.transform.localPosition = obj.transform.localPosition;
        }));
      
   
    }

    private void OnDestroy()
    {
        enterState = EnterState.Wai;
    }


}
