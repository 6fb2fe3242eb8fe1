/*
 * Forwards a pointer click on this object to my.PlayDianNiu and hides the hint object, but only
 * while Canclick is true; otherwise the click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class AssWuliNew_KaiGuanCtr : MonoBehaviour  , IPointerClickHandler {
    public Ass_HuoErXiaoYin_CtrBase my;
    public bool Canclick;
    public GameObject hint;
    void Start () {
        
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Canclick)
        {
            print("dianji");
            my.PlayDianNiu();
            hint.SetActive(false);
        }
    }
  
}
