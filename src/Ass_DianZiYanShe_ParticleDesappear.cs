/*
 * Plays a grow-and-fade effect on this Image. Move resets it to opaque white, shows it and starts
 * an iTween scale to 2. On each update ChangeColor lowers alpha, and on completion AniOver
 * restores scale 1 and full alpha and hides the Image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Ass_DianZiYanShe_ParticleDesappear : MonoBehaviour
{

    public float time = 500;
    public float delataAlaph = 0.001f;
    public bool CanDes;
    float Alaph;
    public void Move()
    {
        Alaph = 1f;
        GetComponent<Image>().color = new Color(1, 1, 1, Alaph);
        gameObject.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash(
           "Scale", new Vector3(2, 2, 2),
           "time", time,
           "onupdate", "ChangeColor",
           "onupdatetarget", gameObject, "oncomplete", "AniOver",
           "oncompletetarget", gameObject));

    }
    void ChangeColor()
    {
        // Alpha drops by a fixed amount per update rather than per second, so with 0.001 it
        // reaches zero after 1000 updates.
        Alaph -= delataAlaph;
        GetComponent<Image>().color = new Color(1, 1, 1, Alaph);
    }
    /// <summary>
    /// 动画结束处理
    /// </summary>
    void AniOver()
    {
        transform.localScale = new Vector3(1, 1, 1);
        gameObject.SetActive(false);
        Alaph = 1f;
        GetComponent<Image>().color = new Color(1, 1, 1, Alaph);
    }


}
