/*
 * Turns a Button click into a probe-point action. When canClick is set, the click switches on one
 * of two wire objects and then raises ToClick, whose handles delegate a listener uses to advance
 * the measurement steps.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public delegate void handles();
public class ar_xianlandianji : MonoBehaviour{

    public bool canClick;
    private Button myBtn;
    public GameObject xianlan;
    public GameObject xianlan2;
    public bool isSpacisel;
    public GameObject []qitahongxian;
    public event handles ToClick;

    void Start()
    {
        myBtn = GetComponent<Button>();
        myBtn.onClick.AddListener(BtnClick);
    }
    public void OnPointerCLick()
    {
        if (ToClick!=null)
        {
            ToClick();
        }
        print("ToClick");
    }
    public void BtnClick() {
        print("BtnClick+" + name);
      if (canClick)
        {
            if (isSpacisel)
            {
                // When isSpacisel is set, qitahongxian needs at least three entries. If any of the
                // first three is active, xianlan2 is shown instead of xianlan.
                if (qitahongxian[0].activeInHierarchy || qitahongxian[1].activeInHierarchy || qitahongxian[2].activeInHierarchy)
                {
                    xianlan2.SetActive(true);
                }
                else
                {
                    xianlan.SetActive(true);
                }
            }
            else if (!isSpacisel)
            {

                    xianlan.SetActive(true);
            }
            // ToClick is raised after the wire is activated, so its handlers already see the new
            // wire active.
            OnPointerCLick();

        }
    
    }
}
