/*
 * Treats two clicks on this UI element within deltatime seconds of real time as a double click and
 * runs the action chosen by myObj. The yinbi action fires the core's CoinEvent and toggles Move.
 * The huakuai action flips the core's rotation flags and plays Luosi animations.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class AssYouBiaoKaChi_YinBiDianJi : MonoBehaviour,IPointerClickHandler
{
    public Animator Luosi;
    public Text MYTE;

    private AssYouBiaoKaChi_Core mycore;

    public AssYouBiaoKaChi_Mymove Move;

    public Obj myObj = Obj.yinbi;

    private float t1;
    private float t2;
    private int indexClick = 0;
    private AssYouBiaoKaChi_HintManaer myHint;
    private float s;
    private int index;
    public float deltatime = 0.5f;
    private int indexcoin = 0;
    void Awake()
    {
        mycore = GameObject.Find("Canvas").GetComponent<AssYouBiaoKaChi_Core>();
       
    

    }

    void Update()
    {
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (MYTE)
        {
            MYTE.text = (t2 - t1).ToString();
        }
        
        t2 = Time.realtimeSinceStartup;
        // t1 is 0 before any click, so the first click counts as a double only if it comes within
        // deltatime of startup.
        if (t2 - t1 < deltatime)
        {
     
                    switch(myObj)
            {
                case Obj.yinbi:
                    coinevent();
                    break;
                case Obj.huakuai:
                    huakuaie();
                    break;
                default:
                    break;
            }
         
            
           
            Debug.Log("双击");
           
         
            
        }
        // Every click, double or not, becomes the reference for the next one, so three quick
        // clicks fire the action twice.
        t1 = t2;
        Debug.Log("单击");
       
    } 

    private void coinevent()
    {
        // Odd counts disable Move and even counts re-enable it, so successive double clicks
        // alternate.
        indexcoin++;
        mycore.CoinEvent();
        if (Move)
        {
            if(indexcoin%2==1)
            {
                Move.enabled = false;
            }
            else
            {
                Move.enabled = true;
            }
        }
    }
    private void huakuaie()
    {
        index++;

        // Odd counts set canrotate and play songkaiAnimation; even counts set canRotateObj, call
        // Clear and play biheani. Both branches disable Move.
        if (index % 2 == 1)
        {
            mycore.canRotateObj = false;
            mycore.canrotate = true;
            if(Move)
            {
                Move.enabled = false;
            }
            if(Luosi)
            {
                Luosi.Play("songkaiAnimation");
            }
        }
        else
        {
            mycore.canRotateObj = true;
            mycore.canrotate = false;
            mycore.Clear();
            if (Move)
            {
                Move.enabled = false;
            }
            if (Luosi)
            {
                Luosi.Play("biheani");
            }
        }
    }
}
