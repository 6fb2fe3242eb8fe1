/*
 * Wires the Button on this object so each click turns the scene's AssDianZiYanShe_ActiveCtr on or
 * off according to isShow, sets the main camera's field of view to size, and raises exactly one of
 * MainCtr's three panel flags, or none for TYPE.None. Both controllers are looked up once in
 * Start, so one of each must exist by then.
 */
using UnityEngine; 

public class AssDianZiYanSh_ToggleCtr : MonoBehaviour {

    //获取主控制器状态并且进行改变！ //！进行改变！
    private AssDianZiYanShe_MainCtr myMc;

    private AssDianZiYanShe_ActiveCtr myAc;
    private UnityEngine.UI.Button myToggle;
    public TYPE type;

    public bool isShow;//The note is fold up

    public float size = 60;
    // Use this for initialization
    void Start()
    {
        myMc = FindObjectOfType<AssDianZiYanShe_MainCtr>().GetComponent<AssDianZiYanShe_MainCtr>();
        myToggle = GetComponent<UnityEngine.UI.Button>();

        myAc = FindObjectOfType<AssDianZiYanShe_ActiveCtr>().GetComponent<AssDianZiYanShe_ActiveCtr>();

        myToggle = GetComponent<UnityEngine.UI.Button>();
        myToggle.onClick.AddListener(ChangeBool);
    }
    private void ChangeBool()
    {


        if (isShow)
        {
            myAc.enabled = true;
        }
        else
        {
            myAc.enabled = false;
        }

        // Applied on every click; ActiveCtr's pinch zoom writes orthographicSize on its own camera
        // instead, not this field.
        Camera.main.fieldOfView = size;
        bool tempIsFold = true;//不折叠
        // MainCtr.CheckUI reads these flags every frame and shows the matching panel only while
        // the camera sits at the blackboard.
        switch (type)
        {
            case TYPE.Analyse:
                myMc.isAnalyse = tempIsFold;

                myMc.isApply = !tempIsFold;
                myMc.isConcerpt = !tempIsFold;

                break;
            case TYPE.Apply:
                myMc.isAnalyse = !tempIsFold;

                myMc.isApply = tempIsFold;
                myMc.isConcerpt = !tempIsFold;

                break;
            case TYPE.Concerpt:
                myMc.isAnalyse = !tempIsFold;
                myMc.isApply = !tempIsFold;
                myMc.isConcerpt = tempIsFold;

                break;
            case TYPE.None:
                myMc.isAnalyse = !tempIsFold;
                myMc.isApply = !tempIsFold;
                myMc.isConcerpt = !tempIsFold;

                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
