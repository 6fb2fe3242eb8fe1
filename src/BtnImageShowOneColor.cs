/*
 * Highlights one button among the children of btnParent. Each child gets a BtnShowImageItem whose
 * click dims every child's Image to alpha shenDu and then restores the clicked child to full
 * opacity.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BtnImageShowOneColor : MonoBehaviour
{
    public GameObject btnParent;
    private Image[] allBtnImage;
    public float shenDu = 0.3f;
    private bool isInit;

    void Start()
    {
        allBtnImage = new Image[btnParent.transform.childCount];
        int index = 0;
        foreach (Transform item in btnParent.transform)
        {
            // SetAction runs right after AddComponent, before the item's Start, so the callback is
            // in place by the time the item wires its Button.
            item.gameObject.AddComponent<BtnShowImageItem>().SetAction((GameObject m) =>
            {
                ChangeImage();
                m.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            });
            allBtnImage[index] = item.gameObject.GetComponent<Image>();
            index++;
        }
        isInit = true;
    }
    private void ChangeImage()
    {
        if(isInit)
        {
            for (int i = 0; i < allBtnImage.Length; i++)
            {
                allBtnImage[i].color = new Color(1, 1, 1, shenDu);
            }
        }
    }


    /// <summary>
    /// Forwards a click on the Button on this object or its children to the callback set by
    /// SetAction, passing this GameObject.
    /// </summary>
    public class BtnShowImageItem : MonoBehaviour
    {
        private Button btn;
        Action<GameObject> mAction;
        private Image image;
        void Start()
        {
            image = GetComponent<Image>();
            btn = gameObject.GetComponentInChildren<Button>();
            btn.onClick.AddListener(() =>
            {
                if (mAction != null)
                {
                    mAction(gameObject);
                }
            });
        }
        public void SetAction(Action<GameObject> ac)
        {
            mAction = ac;
        }
        /// <summary>
        /// Returns the Image cached in Start, so it is null until Start has run.
        /// </summary>
        public Image GetImage()
        {
            return image;
        }
    }
}
