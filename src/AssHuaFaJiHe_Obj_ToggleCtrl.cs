/*
 * Links a UI Toggle to a group of objects. Switching it on hides every AssXiDaoTou_None object
 * found at Start and shows showObjs[0], plus showObjs[1] when the Player-tagged animator's base
 * layer is in "zero3d". Switching it off shows those objects again but leaves showObjs as they
 * are.
 */
using UnityEngine;


public class AssHuaFaJiHe_Obj_ToggleCtrl : MonoBehaviour {
    UnityEngine.UI.Toggle toggle;
    public GameObject[] showObjs;
    public AssXiDaoTou_None[] obj;
    AnimatorStateInfo info;
    public Animator ballValue;
    // Use this for initialization
    void Start() {
        Init();
        // Runs once and finds only active objects, so any that are inactive or created after Start
        // are never toggled.
        obj = FindObjectsOfType<AssXiDaoTou_None>();
        ballValue = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
    }

    void Init() {
        toggle = GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    void ShowMoldule(bool isShow) {
        //图层
        info = ballValue.GetCurrentAnimatorStateInfo(0);
        //当文字层第一层按下的时候全部层都为关闭状态
        if (isShow) {
            foreach (AssXiDaoTou_None item in obj) {
                item.gameObject.SetActive(false);
            }
            showObjs[0].SetActive(true);
            if (info.IsName("zero3d")) {
                if (showObjs.Length > 1) {
                    showObjs[1].SetActive(true);

                }
            }
        }
        else {
            foreach (AssXiDaoTou_None item in obj) {
                item.gameObject.SetActive(true);
            }
        }
    }
}
