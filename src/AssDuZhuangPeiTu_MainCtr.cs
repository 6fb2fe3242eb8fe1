/*
 * Switches between a first-level menu (canvasOrigin) and a second-level canvas (canvas2). Each
 * m_Button handler opens canvas2 at the world origin and hides canvasOrigin. It then shows its own
 * obj group, hides the other three groups and its own objNoShow group, and sets the side bar
 * image's height to its size field. ReturnMenu reverses this, hides objcommn and plays the "none"
 * state on otherAni; Start begins with canvas2 and every OtherObjNoShow object hidden. The third
 * item also turns off dragging on canvas2's AssDuZhuangPeiTu_clickmove, and ReturnMenu turns it
 * back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDuZhuangPeiTu_MainCtr : MonoBehaviour {
    

    public GameObject[] obj1; //一级目录-第一物体
    public GameObject[] obj2; //一级目录-第二物体
    public GameObject[] obj3; //一级目录-第三物体
    public GameObject[] obj4; //一级目录-第四物体
    public GameObject[] objcommn; //一级目录-公共物体
    public GameObject[] objNoShow1;
    public GameObject[] objNoShow2;
    public GameObject[] objNoShow3;
    public GameObject[] objNoShow4;
    public GameObject[] OtherObjNoShow;
    public GameObject canvas2;     //第二级
    public GameObject canvasOrigin; //第一级 菜单栏
    public Animator otherAni;
    public Image cebianlan;


    /// <summary>
    /// 左边按钮栏的长度
    /// </summary>
    public float size1 = 500;
    public float size2 = 500;
    public float size3 = 500;
    public float size4 = 500;
    /// <summary>
    /// Sets every element of the group; an empty array does nothing, while a null array or element
    /// throws.
    /// </summary>
    void SetActive(GameObject[] obj,bool bl)
    {
        if (obj.Length>0)
        {
             for (int i = 0; i < obj.Length; i++)
                {
                    obj[i].SetActive(bl);
                }
        }
    }

    /*子菜栏第一项*/
    public void m_ButtonOne()
    {
        if (cebianlan)
        {
            // Width stays at 226 while height comes from size1, so each item can give the side bar
            // its own length.
            cebianlan.rectTransform.sizeDelta = new Vector2(226f, size1);
        }
        canvas2.SetActive(true);
        // Moves canvas2 back to the world origin, so an offset left by dragging it does not carry
        // over.
        canvas2.transform.position = Vector3.zero;
        canvasOrigin.SetActive(false);
        SetActive(obj1,true);
        SetActive(obj2,false);
        SetActive(obj3, false);
        SetActive(obj4, false);
        SetActive(objNoShow1,false);
    }

    /*子菜栏第二项*/
    public void m_ButtonTwo()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226f, size2);
        }
        canvas2.SetActive(true);
        canvas2.transform.position = Vector3.zero;
        canvasOrigin.SetActive(false);
        SetActive(obj2, true);
        SetActive(obj1, false);
        SetActive(obj3, false);
        SetActive(obj4, false);
        SetActive(objNoShow2, false);
    }

    /*子菜栏第三项*/
    public void m_ButtonThree()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226f, size3);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
        canvas2.transform.position = Vector3.zero;
        // canvas2 must carry AssDuZhuangPeiTu_clickmove here and in ReturnMenu, or GetComponent
        // returns null and this line throws.
        canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove = false;
        SetActive(obj3, true);
        SetActive(obj1, false);
        SetActive(obj2, false);
        SetActive(obj4, false);
        SetActive(objNoShow3, false);
    }
    /*子菜栏第四项*/
    public void m_ButtonFour()
    {
        if (cebianlan)
        {
            cebianlan.rectTransform.sizeDelta = new Vector2(226f, size4);
        }
        canvas2.SetActive(true);
        canvas2.transform.position = Vector3.zero;
        canvasOrigin.SetActive(false);
        SetActive(obj4,true);
        SetActive(obj1, false);
        SetActive(obj2, false);
        SetActive(obj3, false);
        SetActive(objNoShow4, false);
       
    }
    //回退返回
    public void ReturnMenu()
    {
        canvas2.GetComponent<AssDuZhuangPeiTu_clickmove>().canMove = true;
        print("backup");
        canvas2.SetActive(false);
        canvasOrigin.SetActive(true);
        canvasOrigin.transform.position = Vector3.zero;
        SetActive(objcommn, false);
        if (otherAni)
        {
            otherAni.Play("none");
        }
    }
    void Start()
    {
        canvas2.SetActive(false);
        //初始的时候二级菜单是关闭的
        CloseOthers();
        
    }
    //关闭其他子菜单的控制
    public void CloseOthers()
    {
        for (int i = 0; i < OtherObjNoShow.Length; i++)
        {
            OtherObjNoShow[i].SetActive(false);
        }
    }
    void Update()
    {
    
    
    }

}
