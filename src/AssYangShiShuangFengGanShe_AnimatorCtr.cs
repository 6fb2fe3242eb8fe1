/*
 * Offers public calls that play a named state on this object's Animator, skipping a null name, and
 * show or hide guangBan when it is assigned.
 */
using UnityEngine;

public class AssYangShiShuangFengGanShe_AnimatorCtr : MonoBehaviour {
    public GameObject guangBan;
    // Use this for initialization
    void Start()
    {

    }
    public void playNone(string name)
    {
        if (name != null)
        {
            GetComponent<Animator>().Play(name);
        }
    }
    public void SetGuangBanActive()
    {
        if(guangBan)
        {
            guangBan.gameObject.SetActive(true);
        }
    }
    public void SetGuangBanInActive()
    {
        if (guangBan)
        {
            guangBan.gameObject.SetActive(false);
        }
    }

    void Update()
    {

    }
}
