/*
 * Lets an object be dragged with the mouse and hidden by a double click, and works with a second
 * instance on the object named "CanvasScend". While the button is held, OnMouseDown moves the
 * object to follow the cursor at fixed-update steps and disables any
 * AssDuZhuangPeiTu_CtrlModel_3DTool on it; OnMouseUp enables that component again. With is3dModel
 * set, enabling resets this object and CanvasScend to their Awake positions and blocks dragging on
 * CanvasScend from the end of that frame. Disabling allows dragging there again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDuZhuangPeiTu_clickmove : MonoBehaviour,IPointerClickHandler
{

    private float t1, t2;//用来存储时间
    public float deltatime = 0.5f;//双击间隔的时间
    Vector3 pos;
    AssDuZhuangPeiTu_ActiveCtr mac;
    public bool canDispear;//是否可以取消

    public bool is3dModel;
    AssDuZhuangPeiTu_clickmove canSecond;//第二个物体
    void Awake()
    {
        // GameObject.Find only finds active objects, so both names must exist and be active at
        // Awake, or GetComponent is called on null and throws.
        mac = GameObject.Find("Main Camera").GetComponent<AssDuZhuangPeiTu_ActiveCtr>();
        canSecond = GameObject.Find("CanvasScend").GetComponent<AssDuZhuangPeiTu_clickmove>();
        pos = transform.localPosition;
    }

    void OnEnable()
    {
         if (is3dModel)
        {
          
                StartCoroutine(Dis());
                canSecond.posRet();
                posRet();

           
           


        }
    }
    IEnumerator Dis()
    {
        yield return new WaitForEndOfFrame();
        // Applied at frame end, so it wins over any assignment to canMove made earlier in the same
        // frame.
        canSecond.canMove = false;
    }

    public void posRet()
    {
        this.transform.localPosition = pos;
    }

    void OnDisable()
    {
        if (is3dModel)
        {
            canSecond.canMove = true;
        }
    }


    public void OnPointerClick(PointerEventData eventData) //此函数包含一个 PointerEventData 参数
    {
       

        Debug.Log("点击");
        t2 = Time.realtimeSinceStartup;
        // Each click compares with the previous click's real time: clicks at 3.0 and 3.3 with
        // deltatime 0.5 count as a double click. t1 starts at 0, so a click in the first 0.5
        // seconds after startup also counts.
        if (t2 - t1 < deltatime)//双击部分
        {
            if (canDispear)
            {
                this.gameObject.SetActive(false);
                if (transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>())
                {
                    transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().Angleback();
                }
            }
          
            Debug.Log("双击");

        }
        t1 = t2;
        Debug.Log("单击");

    }


    public bool canMove = true;
    IEnumerator OnMouseUp()
    {//OnMouseUp函数  鼠标松开时候被调用的函数

        if (this.transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>())
        {
            this.transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().enabled = true;
        }
        yield return new WaitForFixedUpdate();//等待下一个物理更新完全完成后执行以下代码
    }

    IEnumerator OnMouseDown()
    {

        //鼠标左键按下时执行
        Vector3 ScreenSpace = Camera.main.WorldToScreenPoint(transform.position);//获取指定3d世界坐标的屏幕坐标
        //实现物体位置和鼠标位置同步
        Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z));
        // The offset keeps the grab point under the cursor, and ScreenSpace.z holds the drag at
        // the object's starting depth from the camera.
        while (Input.GetMouseButton(0))
        {
            //鼠标左键按住不动的时候执行
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);//鼠标屏幕坐标
            Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;//鼠标对于3D世界位置坐标
            if (canMove)
            {
                transform.position = CurPosition;//   被拖动物体的坐标 = 鼠标的当前位置

                if (this.transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>())
                {
                    this.transform.GetComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().enabled = false;
                }
            }


            yield return new WaitForFixedUpdate();//等待下一个物理更新完全完成后执行以下代码
        }

    }

}
