/*
 * Holds two groups of objects that can each be switched off in one call, and a list of
 * AssHuaFaJiHe_ObjShowConceal entries whose button images can be reset together. The group methods
 * skip an unassigned array and null elements.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 操作集合
/// </summary>
public class AssHuaFaJiHe_GameObjContainers : MonoBehaviour
{
    public GameObject[] TheFirstObj;
    public GameObject[] TheSecendObj;
    /// <summary>
    /// 显示时图片改变的物体
    /// </summary>
    public AssHuaFaJiHe_ObjShowConceal[] ObjShow;

    // Use this for initialization
    void Start ()
    {
        
    }
    /// <summary>
    /// 重置Image物体的图片到backop
    /// </summary>
	public void ObjShowSpriteBack()
    {
        // An entry is reset only if it exists, has CanReset set, has btn assigned and btn carries
        // an Image; other entries keep their sprite and isshow value.
        for (int i = 0; i < ObjShow.Length; i++)
        {
            //如果Object存在，btn存在，需要重置，且image组件存在才可以使用
            if (ObjShow[i])
            {
                if(ObjShow[i].CanReset)
                {
                    if(ObjShow[i].btn)
                    {
                        if(ObjShow[i].btn.GetComponent<Image>())
                        {
                            ObjShow[i].btn.GetComponent<Image>().sprite = ObjShow[i].backOne;
                            // isshow is cleared together with the sprite so the two stay in step.
                            ObjShow[i].isshow = false;
                        }
                    }
                }
            }
        }
    }

    void SetInVisible(GameObject[] obj)
    {
        foreach (GameObject item in obj)
        {
            if (item)
            {
                item.SetActive(false);
            }
        }
    }

    public void SetTheFirstObjInVisible()
    {
        if (TheFirstObj != null)
        {
            SetInVisible(TheFirstObj);
        }
    }
    public void SetTheSecendObjInVisible()
    {
        if (TheSecendObj != null)
        {
            SetInVisible(TheSecendObj);
        }
    }
    // Update is called once per frame
    void Update ()
    {
		
	}
}
