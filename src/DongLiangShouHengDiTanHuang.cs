/*
 * Restarts the spring animation on the TanHuang child from its first frame whenever an object
 * named Che1 starts colliding with this object; the Animator is looked up in Start.
 */
using UnityEngine;

public class DongLiangShouHengDiTanHuang : MonoBehaviour
{
    Animator m_TanHuangAni;

    #region 碰撞仅仅做弹黄的播放功能
    void TanHuanAni()
    {
        ReshTanHuanAni();

        //马上播放弹黄动画
        m_TanHuangAni.Play("TanHuang");
    }
    #endregion

    #region 重置动画
    void ReshTanHuanAni()
    {
        m_TanHuangAni.Play("New State");
        m_TanHuangAni.Update(0);
    }

    #endregion

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.name == "Che1")
        {
            TanHuanAni();
        }
    }
    // Use this for initialization
    void Start()
    {
        m_TanHuangAni = gameObject.transform.Find("TanHuang").GetComponent<Animator>();
    }
}
