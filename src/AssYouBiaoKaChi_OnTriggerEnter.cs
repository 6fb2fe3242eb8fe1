/*
 * Reacts when a collider tagged NameTag enters this object's trigger: it disables the
 * AssYouBiaoKaChi_Mymove on "youbiaochi" and fires CoinEvent on the Canvas core.
 */
using UnityEngine;

public class AssYouBiaoKaChi_OnTriggerEnter : MonoBehaviour
{
    private AssYouBiaoKaChi_Core myCore;
    private AssYouBiaoKaChi_Mymove mymove;
    public string NameTag = "ARScanMainScene";

    void Awake()
    {
        myCore = GameObject.Find("Canvas").GetComponent<AssYouBiaoKaChi_Core>();
        mymove = GameObject.Find("youbiaochi").GetComponent<AssYouBiaoKaChi_Mymove>();
        print(myCore);
    }

    void OnTriggerEnter(Collider collider)
    {
        // The tag comparison is an exact string match, so colliders with any other tag are
        // ignored.
        if (collider.tag == NameTag)
        {
            mymove.enabled = false;
            myCore.CoinEvent();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
