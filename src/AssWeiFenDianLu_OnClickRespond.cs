/*
 * Responds to a pointer click on this object, delivered through the EventSystem, while CanUse is
 * true: it updates the camera controller, closes the guide hint, hides CloseObj, shows OpenObj and
 * gives CamTwo the layerNum mask and the left 90% viewport. MainCtrTwo sets CanUse false during
 * its B2 and B3 steps and back to true in SetInvisble.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// 点击相应脚本
/// </summary>
public class AssWeiFenDianLu_OnClickRespond : MonoBehaviour,IPointerClickHandler
{
    public AssDianGongDianZi_CameraCtrGai myCam;
    public AssDianWeiDeDuoZhiXing_YinDaoCtr myCtr;
    [SerializeField]
        public Camera CamTwo;
    /// <summary>
    /// 使用隐藏的物体
    /// </summary>
    [SerializeField]
    GameObject[] CloseObj;
    /// <summary>
    /// 需要显示的物体
    /// </summary>
    [SerializeField]
    GameObject[] OpenObj;
    /// <summary>
    /// 是否可用
    /// </summary>
    public bool CanUse = true;
    Animator myAni;
    /// <summary>
    /// 引导
    /// </summary>
    AssDianWeiDeDuoZhiXing_YinDaoCtr PicHint;
    /// <summary>
    /// 即将要改变的Image层级
    /// </summary>
    public int layerNum;

	// Use this for initialization
	void Start ()
    {
        myAni = GetComponent<Animator>();
        // The guide controller is looked up once by the scene object name picHint.
        PicHint = GameObject.Find("picHint").GetComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}


    public void OnPointerClick(PointerEventData eventData)
    {
        if (CanUse)
        {
            if (myCam)
            {
                myCam.CamCtr();
            }
            PicHint.CloseYinDaoAndText();

            for (int i = 0; i < CloseObj.Length; i++)
            {
                // Hiding runs before showing, so an object in both lists ends up shown.
                CloseObj[i].SetActive(false);
            }

            for (int i = 0; i < OpenObj.Length; i++)
            {
                OpenObj[i].SetActive(true);
            }
            // layerNum is used directly as a bit mask, not as a layer index: 256 shows layer 8
            // only, while 8 would show layer 3.
            CamTwo.cullingMask = (layerNum);
            CamTwo.rect = new Rect(0f, 0f, 0.9f, 1f);
        }
    }

}
