/*
 * Makes a press-and-hold switch. Pressing the pointer flips, in AssDianDongDianZi_New_TwoCtr, the
 * switch whose number is the last character of this GameObject's name, and shows imag. Releasing,
 * or pressing A, flips it back and hides imag. imag's active state records whether the switch is
 * held.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class AssDianDongDianZi_New_TwoHover : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    int index;
    public AssDianDongDianZi_New_TwoCtr TwoCtr;

    public GameObject imag;



    void Start()
    {
        // The last character must be a digit, so "Switch2" gives index 2; a non-digit makes
        // Convert.ToInt32 throw a FormatException.
        index = System.Convert.ToInt32(name.Substring(name.Length - 1, 1));
    }



    public void OnPointerDown(PointerEventData eventData)
    {

        Debug.Log("按下了" + name);
        TwoCtr.ChangeValue(index);
        imag.SetActive(true);
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {

        Debug.Log("离开了" + name);
        // Checked so that a release after the A key has already undone the press doesn't flip the
        // switch a second time.
        if (imag.activeSelf)
        {
            TwoCtr.ChangeValue(index);
            imag.SetActive(false);
        }
    }





    void Update()
    {
        // The A key releases every held switch with this script. A is also the camera's left key.
        if (imag.activeSelf && Input.GetKeyDown(KeyCode.A))
        {
            TwoCtr.ChangeValue(index);
            imag.SetActive(false);
        }
    }


}
