/*
 * Hooks up each FirstItem entry so its Image sprite shows expanOne when opened and backOne when
 * closed. Entries with a Button flip a flag on each click, the rest are treated as Toggles and
 * follow their isOn value. The cached component arrays have five slots, so FirstItem can hold at
 * most five entries before its sixth index throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssHuaFaJiHe_ButtonSpriteCtr : MonoBehaviour
{
    public Sprite expanOne;
    public Sprite backOne;
    public GameObject[] FirstItem;
    public bool isshow;
   Toggle[] mtoggle = new Toggle[5];
   Button[] mbutton = new Button[5];
    
    // Use this for initialization
    void Start ()
    {
        ChangeObjOneSprite();
	}

    void ChangeObjOneSprite()
    {
        for (int i = 0; i < FirstItem.Length; i++)
        {
            // Copy of i for the closures; a for-loop variable is shared by every delegate, so
            // without it each would see i equal to FirstItem.Length.
            int index = i;
            mbutton[i] = FirstItem[i].GetComponent<Button>();
            if (mbutton[i] != null)
            {
                mbutton[i].onClick.AddListener(delegate ()
                {
                    // isshow is one flag for all buttons: clicking button A shows expanOne on A,
                    // then clicking button B shows backOne on B.
                    isshow = !isshow;
                    if (isshow)
                    {
                        mbutton[index].GetComponent<Image>().sprite = expanOne;
                        
                    }
                    else
                    {

                        mbutton[index].GetComponent<Image>().sprite = backOne;
                    }

                     
                });
            }
            else
            {
                mtoggle[i] = FirstItem[i].GetComponent<Toggle>();
                mtoggle[i].onValueChanged.AddListener((bool isOn) => { OnValueChanged(isOn, expanOne, backOne, index); });
            }

        }
    }

    /// <summary>
    /// i indexes mtoggle, which is filled only for Toggle entries; for Button entries the null
    /// check skips the sprite change.
    /// </summary>
    public void OnValueChanged(bool isOn,Sprite expanOne,Sprite backOne, int i)
    {
        if  (isOn)
        {
            if (mtoggle[i])
            {
                mtoggle[i].GetComponent<Image>().sprite = expanOne;
            }
        }
        else  {
            if(mtoggle[i])
            mtoggle[i].GetComponent<Image>().sprite = backOne;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
