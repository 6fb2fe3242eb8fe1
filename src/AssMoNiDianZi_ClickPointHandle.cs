/*
 * When clicked through the EventSystem, hides its own object and asks ctr to show its animation
 * slider.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class AssMoNiDianZi_ClickPointHandle : MonoBehaviour, IPointerClickHandler
{

    public AssMoNiDianZi_New_ThreeCtr ctr;

    public void OnPointerClick(PointerEventData eventData)
    {
        gameObject.SetActive(false);
        Debug.Log("点击到了物体");
        ctr.openSldier();
    }
}
