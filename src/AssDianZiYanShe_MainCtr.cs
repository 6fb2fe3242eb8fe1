/*
 * Moves the main camera between its starting pose and the blackboard pose with iTween, and each
 * frame shows at most one of three panels. Both poses are captured once in Start. A panel shows
 * only while the camera is within 0.0005 units of blackpos, chosen by isConcerpt, then isAnalyse,
 * then isApply, with all hidden otherwise.
 */
using UnityEngine;

public class AssDianZiYanShe_MainCtr : MonoBehaviour
{

    /// <summary>
    /// 主UI展示的位置
    /// </summary>
    public Camera main;

    public GameObject blackpos;//黑板位置
    UnityEngine.Vector3 mainPos;
    UnityEngine.Vector3 blackcameraPos;

    UnityEngine.Quaternion mainRota;
    UnityEngine.Quaternion blackcameraRot;
    //全局变量的数值
    public bool isConcerpt;
    public bool isAnalyse;
    public bool isApply;
    public GameObject Concerpt;
    public GameObject Analyse;
    public GameObject Apply;

    public GameObject obj;
    public float t = 3;
    // Use this for initialization  //2017、4、25增加 中心物体
    void ini()
    {

        mainPos = main.transform.position;
        mainRota = main.transform.rotation;
        if (blackpos)
        {
            // Captured once, so moving blackpos later changes where CheckUI looks but not where
            // moveToBlackBoard sends the camera.
            blackcameraPos = blackpos.transform.position;
            blackcameraRot = blackpos.transform.rotation;
        }
    }
    /// <summary>
    /// 有些东西不要尽量使用public 会使得管理起来特别不方便
    /// </summary>
    public void moveToBlackBoard()
    {
        // Both tweens take t seconds; the panels stay hidden until the camera ends within the
        // tolerance.
        iTween.MoveTo(main.gameObject, blackcameraPos, t);
        iTween.RotateTo(main.gameObject, blackcameraRot.eulerAngles, t);
    }
    public void moveToMainCamera()
    {
        iTween.MoveTo(main.gameObject, mainPos, t);
        iTween.RotateTo(main.gameObject, mainRota.eulerAngles, t);
    }

    private bool judgePos(UnityEngine.Vector3 blackborad, UnityEngine.Vector3 des
        )
    {
        float tempDis = Vector3.Distance(blackborad, des);
        if (tempDis < 0.0005f)
        {
            return true;
        }
        return false;
    }

    void Start()
    {
        ini();
    }
    private void CheckUI()
    {
        if (judgePos(main.gameObject.transform.position, blackpos.transform.position))
        {
            // When several flags are true, only the first in this order wins; ToggleCtr raises at
            // most one.
            if (isConcerpt)
            {
                Concerpt.SetActive(true);
                Analyse.SetActive(false);
                Apply.SetActive(false);
            }
            else if (isAnalyse)
            {
                Analyse.SetActive(true);
                Apply.SetActive(false);
                Concerpt.SetActive(false);
            }
            else if (isApply)
            {
                Apply.SetActive(true);
                Analyse.SetActive(false);
                Concerpt.SetActive(false);
            }
            else
            {
                Analyse.SetActive(false);
                Apply.SetActive(false);
                Concerpt.SetActive(false);
            }
        }
        else
        {
            Analyse.SetActive(false);
            Apply.SetActive(false);
            Concerpt.SetActive(false);
        }
    }
    void Update()
    {

        CheckUI();
    }
    /// <summary>
    /// 开启相机围绕物体旋转
    /// </summary>
    public void TROTATE()
    {


        //如果点击，那么旋转

        main.gameObject.transform.RotateAround(
         obj.transform.position,//attention::: obj should be zero
         new Vector3(0, 1, 0),
         1 * Time.deltaTime);

    }
}
