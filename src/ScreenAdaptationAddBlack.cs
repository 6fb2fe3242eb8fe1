/*
 * Clips a RectTransform with a RectMask2D and surrounds it with four black Images, each the size
 * of the object and shifted one full width or height to a side, so only the object's area stays
 * uncovered. Awake adds the mask and records the size; Start creates, sizes and positions the
 * images, then moves them to the object's parent so they sit beside it outside the mask.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;

public class ScreenAdaptationAddBlack : MonoBehaviour {

    /// <summary>
    /// 为脚当前物体添加黑色边框
    /// </summary>
    RectTransform baseRec;
    // 边框列表
    Image[] mAllBlackEdge;
    float width;
    float height;

    void Awake() {
        WxlDebug.Debu.EnableLog();
        // RectMask2D clips this object's children to its rect, which is why the edges are moved
        // out from under it at the end.
        this.gameObject.AddComponent<RectMask2D>();
        baseRec = GetComponent<RectTransform>();
        // sizeDelta equals the actual size only when the anchors coincide, for example all at the
        // center.
        width = baseRec.sizeDelta.x;
        height = baseRec.sizeDelta.y;
        WxlDebug.Debu.Log("当前物体的长和高：", width, height);
    }

    void Start() {
        CreateImageBlack();
        SetBlackImageSize();
        SetBlcakImagePosition();
    }

    /// <summary>
    /// 设置所有子物体的锚点和轴焦点为中心
    /// </summary>
    /// <param name="obj"></param>
    void SetAllRectCenter(GameObject obj) {
        if (obj.transform.childCount > 0) {
            // Recurses depth-first through every descendant, setting anchors and pivot to the
            // center; each descendant must have a RectTransform.
            foreach (Transform go in obj.transform) {
                RectTransform goRect = go.GetComponent<RectTransform>();
                float v = 0.5f;
                goRect.anchorMax = new Vector2(v, v);
                goRect.anchorMin = new Vector2(v, v);
                goRect.pivot = new Vector2(v, v);
                SetAllRectCenter(go.gameObject);
            }
        }
    }

    //创建边框
    void CreateImageBlack() {
        mAllBlackEdge = new Image[4];
        for (int i = 0; i < mAllBlackEdge.Length; i++) {
            mAllBlackEdge[i] = SetBlackEdge();
        }
    }

    Image SetBlackEdge() {
        GameObject blackObj = new GameObject("Black");
        // Scale is reset to one after parenting, and centered anchors make anchoredPosition an
        // offset from the parent's center.
        blackObj.transform.parent = this.transform;
        blackObj.SetActive(true);
        Image blackImage = blackObj.AddComponent<Image>();
        blackImage.color = Color.black;
        RectTransform blackObjRect = blackImage.GetComponent<RectTransform>();
        blackObjRect.localScale = Vector3.one;
        float v = 0.5f;
        blackObjRect.anchorMax = new Vector2(v, v);
        blackObjRect.anchorMin = new Vector2(v, v);
        blackObjRect.anchoredPosition3D = Vector3.zero;
        return blackImage;
    }

    //得到物体大小，然后设置边框大小，因为四个长度都一样所以我们可以直接赋值为其中之一
    void SetBlackImageSize() {
        if (mAllBlackEdge != null) {
            for (int i = 0; i < mAllBlackEdge.Length; i++) {
                mAllBlackEdge[i].GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
            }
        }
    }

    /// <summary>
    /// 将边框图片放在合适的位置
    /// </summary>
    void SetBlcakImagePosition() {
        if (mAllBlackEdge != null) {
            // For a 720 x 1280 object the four images land at (720,0), (-720,0), (0,1280) and
            // (0,-1280), each 720 x 1280 with a centered pivot, touching one side each.
            RectTransform upRect = mAllBlackEdge[0].GetComponent<RectTransform>();
            RectTransform downRect = mAllBlackEdge[1].GetComponent<RectTransform>();
            RectTransform leftRect = mAllBlackEdge[2].GetComponent<RectTransform>();
            RectTransform rigRect = mAllBlackEdge[3].GetComponent<RectTransform>();

            upRect.anchoredPosition3D = new Vector3(width, 0, 0);
            downRect.anchoredPosition3D = new Vector3(-width, 0, 0);
            leftRect.anchoredPosition3D = new Vector3(0, height, 0);
            rigRect.anchoredPosition3D = new Vector3(0, -height, 0);

            for (int i = 0; i < mAllBlackEdge.Length; i++) {
                // SetParent keeps world position by default, so the edges stay in place while
                // leaving the masked object.
                mAllBlackEdge[i].transform.SetParent(this.transform.parent);
            }
        }
    }

}
