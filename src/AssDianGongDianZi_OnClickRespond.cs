/*
 * On a pointer click, and only while CanUse is true, switches the scene to another view. It lets
 * the optional camera controller act, closes the picture hint, hides the CloseObj entries and
 * shows the OpenObj entries, skipping empty slots. It then sets the second camera's layer mask and
 * viewport. Start looks the hint up by name, so an active object named picHint must exist at that
 * point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianGongDianZi_OnClickRespond : MonoBehaviour,IPointerClickHandler {

    public AssDianGongDianZi_CameraCtrGai myCam;

    [SerializeField]
    public Camera CamTwo;
    [SerializeField]
    GameObject[] CloseObj;
    [SerializeField]
    GameObject[] OpenObj;
    public bool CanUse = true;
    Animator myAni;
    AssDianWeiDeDuoZhiXing_YinDaoCtr PicHint;
    public int layerNum;
	// Use this for initialization
	void Start () {

        myAni = GetComponent<Animator>();
        PicHint = GameObject.Find("picHint").GetComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void OnPointerClick(PointerEventData eventData)
    {
        print(eventData.pointerEnter.name);
        if (CanUse)
        {
            if (myCam)
            {
                myCam.CamCtr();

            }
            PicHint.CloseYinDaoAndText();
            for (int i = 0; i < CloseObj.Length; i++)
            {
                if (CloseObj[i])
                {
                    CloseObj[i].SetActive(false);
                }
            }

            for (int j = 0; j < OpenObj.Length; j++)
            {
                if (OpenObj[j])
                {
                    OpenObj[j].SetActive(true);

                }
            }

            // layerNum is taken as a raw bit mask, not a layer index; for example, 256 draws only
            // layer 8.
            CamTwo.cullingMask = layerNum;
            CamTwo.rect = new Rect(0,0,0.9f,1);
            
        }
    }
}
