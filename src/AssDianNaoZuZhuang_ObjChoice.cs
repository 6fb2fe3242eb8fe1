/*
 * Lets the user drag one computer part with the mouse, then snaps it into its slot or sends it
 * back. On press, the part must be next in the order MyGameCtr enforces through index. If so, an
 * optional hint blink starts, and when dragging is on a coroutine keeps the part under the
 * pointer. On release, canRetset, set by the matching slot trigger, chooses between snapping and
 * returning. Snapping disables this component, which is how MyGameCtr learns the part is placed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AssDianNaoZuZhuang_ObjChoice : MonoBehaviour
{
    private Vector3 screenPosition;
    private Vector3 position;
    private AssDianNaoZuZhuang_MyGameCtr myctr;
    public GameObject myObj;
    private GameObject errorObj;
    private AssDianNaoZuZhuang_ArraySortInRandom myASIR;
    private AssDianNaoZuZhuang_GameCore myGC;
    public GameObject m_MoveName;
    private GameObject panelactive;
    public int index;
    public float WaitTime;

    public bool Finalbool;
    // Use this for initialization
    void Start()
    {
        // Find matches names exactly. The three components read here need their objects present,
        // while a missing panelactive is tolerated by the check on release.
        panelactive = GameObject.Find(" PanelActive");
         myASIR= GameObject.Find("grandparent").GetComponent<AssDianNaoZuZhuang_ArraySortInRandom>();
        myGC = GameObject.Find("Directional Light").GetComponent<AssDianNaoZuZhuang_GameCore>();
        myctr = GameObject.Find("mycomputer").GetComponent<AssDianNaoZuZhuang_MyGameCtr>();
        errorObj = GameObject.Find("buzhoutanchuang");
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnMouseDown()
    {
        if (myctr.canUse)
        {
            if (myctr.GetIndexBool(index))
            {                  
                 if (myctr.canweHint)
                {
                    StartCoroutine(OnClickAnimation(Finalbool));
                }
                if (myctr.canweDrug == true){
                    screenPosition = Camera.main.WorldToScreenPoint(transform.position);
                    // Offset between the part and the pointer projected at the part's screen
                    // depth, so the part keeps its grab point instead of jumping its center to the
                    // cursor.
                    position = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
                    StartCoroutine(WaitForTime());
                }
            }else{
                myctr.OpenOrCloseIndexErrorWindows(true);
                myGC.PlaySourceInCorrectIndex();
            }
        }
    }

    private void OnMouseUp()
    {
        if (myctr.canUse)
        {
            if (myctr.GetIndexBool(index))
            {
                Debug.Log("OnMouseUpAsButton Event");

                if (myctr.canweDrug == true)
                {
                    if (myctr.canRetset)
                    {
                        // Disabling this component marks the part placed at MyGameCtr's next flag
                        // rebuild. Clearing canRetset stops the next part from inheriting a ready
                        // slot.
                        enabled = false;
                        myctr.objReset(gameObject, gameObject);
                        myctr.canRetset = false;
                         if (panelactive)
                         {
                             panelactive.SetActive(true);
                         }
                        //每拖动到指定地点操作         

                            if (m_MoveName)
                        {
                            m_MoveName.gameObject.GetComponent<AssDianNaoZuZhuang_BombDownMoveTool>().PlayBombMove();
                        }

                        print("collosion to destination");
                    }
                    else
                    {
                        // The return uses the sorting component's objBack, not MyGameCtr's.
                        myASIR.objBack(gameObject, gameObject);
                        myctr.OpenOrClosePosErrorWindows(true);
                        myGC.PlaySourceInCorrectPos();
                        print("collosion failed to origin");
                    }
                }
            }else{
                myctr.OpenOrCloseIndexErrorWindows(true);
            }
        }
    }


    /// <summary>
    /// Moves the part to the pointer about every 0.01 seconds while button 0 stays down, using the
    /// depth taken on press. Release ends the loop.
    /// </summary>
    IEnumerator WaitForTime()
    {
        while (Input.GetMouseButton(0))
        {
            Vector3 tempPositon = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
            transform.position = tempPositon + position;
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// 提示用的触发动画
    /// </summary>
    IEnumerator OnClickAnimation(bool mybool)
    {
        // Blinks myObj on, off, on, off, on with a WaitTime pause after each, then leaves it as
        // mybool. It then clears the hint flag so later clicks do not blink.
        if (myObj)
        {
            myObj.SetActive(true);
            yield return new WaitForSeconds(WaitTime);
            myObj.SetActive(false);
            yield return new WaitForSeconds(WaitTime);
            myObj.SetActive(true);
            yield return new WaitForSeconds(WaitTime);
            myObj.SetActive(false);
            yield return new WaitForSeconds(WaitTime);
            myObj.SetActive(true);
            yield return new WaitForSeconds(WaitTime);
            myObj.SetActive(mybool);
            myctr.canweHint = false;
        }
    }
}
