/*
 * Moves the thisCam rig with iTween between its starting pose and blackCam's pose, and shows one
 * of three panels only while the rig sits at that board pose. Start captures both poses once. The
 * move methods disable the finger controller for the tween and pass a method name that iTween
 * calls on this object when the move ends. Update hides every panel whenever the rig is 0.05 units
 * or more from the board pose.
 */
using UnityEngine;

public class AssYangShiShuangFengGanShe_GameCtr : MonoBehaviour
{
    public GameObject blackCam;//黑板
    private Vector3 blackPos;
    private Vector3 blackRot;
    public GameObject thisCam;//3D目标
    private Vector3 thisPos;
    private Vector3 thisRot;

    public iTween.EaseType type;

    public GameObject concerpt;
    public GameObject apply;
    public GameObject femxi;

    private float OriginFieldOfView = 60;
    public float t = 4;

    AssYangShiShuangFengGanShe_FingerCtrl3DModel MyCtr;

    /// <summary>
    /// This must run before any move, because the poses and MyCtr are read only here.
    /// </summary>
    private void GetPosition()
    {
        MyCtr = thisCam.GetComponent<AssYangShiShuangFengGanShe_FingerCtrl3DModel>();
        if (blackCam)
        {
            blackPos = blackCam.transform.position;
        }
        blackRot = blackCam.transform.rotation.eulerAngles;
        if (thisCam)
        {
            thisPos = thisCam.transform.position;
        }
        thisRot = thisCam.transform.rotation.eulerAngles;
    }

    public void moveToApplyCamera(string FunCname)
    {

        MyCtr.enabled = false;
        thisCam.GetComponentInChildren<Camera>().fieldOfView = OriginFieldOfView;
        // When the move finishes, iTween calls the method named by FunCname on this gameObject;
        // for example, "active1" enables concerpt. The rotation tween runs alongside for the same
        // time but has no callback.
        iTween.MoveTo(thisCam, iTween.Hash("position", blackPos, "time", t, "easetype", type, "oncomplete", FunCname, "oncompletetarget", gameObject));
        iTween.RotateTo(thisCam, iTween.Hash("rotation", blackRot, "time", t));
    }

    public void moveTothisCamera(string FunCname)
    {
        MyCtr.enabled = false;
        thisCam.GetComponentInChildren<Camera>().fieldOfView = OriginFieldOfView;
        iTween.MoveTo(thisCam, iTween.Hash("position", thisPos, "time", t, "easetype", type, "oncomplete", FunCname, "oncompletetarget", gameObject));
        iTween.RotateTo(thisCam, iTween.Hash("rotation", thisRot, "time", t));
    }

    /// <summary>  
    /// 回到3D目标摄像机之后  
    /// </summary>  
    private void PosBackEnd()
    {
        MyCtr.enabled = true;
    }

    /// <summary>
    /// Snaps the rig to its start pose first. The tween that follows then aims at where the rig
    /// already is, so it only acts as a t-second wait before PosBackEnd re-enables MyCtr.
    /// </summary>
    public void Show()
    {
        PosBackBegin();
        moveTothisCamera("PosBackEnd");
    }

    public void ConCerptOrFenxiOrApplyCtr(string func1)
    {

        // If the rig is away from the board, the panel appears when the tween completes; if it is
        // already there, the panel is shown at once.
        if (!judgePos(thisCam.transform.position, blackPos))
        {
            moveToApplyCamera(func1);
        }
        else
        {
            ObjShow(func1);
        }
    }

    private void ObjShow(string name)
    {
        // All three panels are cleared first, so at most one is active. A name that matches no
        // case leaves all of them hidden.
        concerpt.SetActive(false);
        apply.SetActive(false);
        femxi.SetActive(false);
        switch (name)
        {
            case "active1":
                concerpt.SetActive(true);
                break;
            case "active2":
                apply.SetActive(true);
                break;
            case "active3":
                femxi.SetActive(true);
                break;
        }
    }

    private void PosBackBegin()
    {
        MyCtr.enabled = true;
        thisCam.transform.position = thisPos;
        thisCam.transform.rotation = Quaternion.Euler(thisRot);
    }

    private void active1()
    {
        concerpt.SetActive(true);
    }

    private void active2()
    {
        apply.SetActive(true);
    }

    private void active3()
    {
        femxi.SetActive(true);
    }

    /// <summary>  
    /// 判断Obj位置上是否在给定位置的5厘米之内，若是则返回true  
    /// </summary>  
    private bool judgePos(Vector3 blackborad, Vector3 des)
    {
        // The threshold is 0.05 world units; both Update and ConCerptOrFenxiOrApplyCtr rely on it.
        var a = Vector3.Distance(blackborad, des);
        if (a < 0.05f)
        {
            return true;
        }
        return false;
    }

    void Start()
    {
        GetPosition();
    }

    void Update()
    {
        if (!judgePos(thisCam.transform.position, blackPos))
        {
            if (concerpt.activeInHierarchy)
                concerpt.SetActive(false);
            if (apply.activeInHierarchy)
                apply.SetActive(false);
            if (femxi.activeInHierarchy)
                femxi.SetActive(false);
        }
    }
}
