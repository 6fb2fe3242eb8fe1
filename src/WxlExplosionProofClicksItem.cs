/*
 * Per-name cooldown. Click runs the action and arms mTime only when mTime is exactly zero. The
 * update counts mTime down by frame time and clamps it at zero, so the next click is accepted.
 */
using System;
using UnityEngine;

/// <summary>
/// 防爆点击管理项
/// </summary>
public class WxlExplosionProofClicksItem
{
    //点击冗余时间
    float mTime;

    //更新计时器
    public void ExplosionProofClicksItemUpdate()
    {
        //当计时器不等于0的时候，在减时间
        if (!mTime.Equals(0))
        {
            mTime -= Time.deltaTime;
            if(mTime <= 0)
            {
                mTime = 0;
            }
        }
    }
    /// <param name="_ToDo">防爆点击执行方法</param>
    /// <param name="_Time">防爆点击时间</param>
    //点击执行方法
    public void Click(Action _ToDo, float _Time = 1f)
    {
        //设置点击时间
        if (mTime.Equals(0f))
        {
            // mTime is set before the action runs, so a Click made from inside the action is
            // already blocked.
            mTime = _Time;
            _ToDo();
        }
    }
}
