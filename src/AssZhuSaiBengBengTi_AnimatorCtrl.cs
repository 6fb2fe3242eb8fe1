/*
 * Toggles between two animator states on each click of the Button on this object. The first click
 * and every other one after it play name2 and show the cover. The clicks in between play name1 and
 * hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssZhuSaiBengBengTi_AnimatorCtrl : MonoBehaviour
{
    private Button  myBtn;
    public string name1;
    public string name2;
    public Animator myAni;
    public Image cover;

    private int index;

    private  void Start()
    {
        index = 0;
        myBtn = GetComponent<Button>();
        myBtn.onClick.AddListener(() =>
        {
            if(index %2 ==1)
            {
                // The animation is skipped when no Animator is assigned or the state name is
                // empty, but the cover still toggles.
                if(myAni)
                    if (name1 != string.Empty)
                        myAni.Play(name1);
                cover.gameObject.SetActive(false);
            }
            else if(index%2==0)
            {
                if(myAni)
                    if (name2 != string.Empty)
                        myAni.Play(name2);
                cover.gameObject.SetActive(true);
                print(true);
            }
            index++;
        });
    }
    private void Update()
    {
        
    }
}
