/*
 * On a pointer click, compares the last character of the name of the object under the pointer with
 * this component's public name field, which hides the inherited GameObject name. On a match it
 * shows every object in objShows and hides every object in objNotShows.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianDongDianZi_New_SixLinShiTwoCtr : MonoBehaviour, IPointerClickHandler
{
    public string name;
    public GameObject[] objShows;
    public GameObject[] objNotShows;

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only one character is compared, so name must be a single character to match: name "2"
        // matches an object called "button2".
        if (eventData.pointerEnter.name != null && name == JieQu(eventData.pointerEnter.name))
        {
            print("sss");
            if (objShows.Length > 0)
            {
                for (int i = 0; i < objShows.Length; i++)
                {
                    objShows[i].SetActive(true);
                }
            }

            if (objNotShows.Length > 0)
            {
                for (int i = 0; i < objNotShows.Length; i++)
                {
                    objNotShows[i].SetActive(false);
                }
            }
        }
    }


    string JieQu(string n)
    {
        if (n == null)
        {
            return null;
        }
        // Returns the last character as a string, so "Switch3" gives "3".
        return n.Substring(n.Length - 1, 1);
    }

}
