/*
 * Eases a float toward a target with a per-frame Lerp. It passes each new value to the per-frame
 * callback and runs the end callback once the value snaps to the target.
 */
using UnityEngine;
using System;

public class WxlLerpAnimatorItem
{
    //速度
    private float mSpeed;
    //基础值
    private float mBasePosition;
    //结束值
    private float mEndPosition;
    //结束范围
    private float mRange;
    //每帧执行的方法
    private Action<float> EndToDo;
    //最后一帧执行的方法
    private Action EndDo;

    /// <param name="_Position">停止播放时的值</param>
    /// <param name="_Speed">速度</param>
    /// <param name="_Range">差值范围</param>
    /// <param name="_EndToDo">每帧执行方法</param>
    /// <param name="_EndDo">差值结束后执行方法</param>
    public WxlLerpAnimatorItem(float _Position, float _Speed, float _Range, Action<float> _EndToDo, Action _EndDo)
    {
        mBasePosition = _Position;
        mEndPosition = _Position;

        mSpeed = _Speed;
        mRange = _Range;    //范围

        EndToDo = _EndToDo;
        EndDo = _EndDo;
    }

    public void UpDate()
    {
        // The item is idle while current equals target. Lerp moves a fixed fraction of the
        // remaining gap each frame: with speed 5 at 0.02 s per frame that fraction is 10%, so
        // going from 0 to 100 gives 10, then 19, and so on, until the value is within mRange and
        // snaps to 100.
        if (!mBasePosition.Equals(mEndPosition))
        {
            //差值计算（插值函数）
            mBasePosition = Mathf.Lerp(mBasePosition, mEndPosition, mSpeed * Time.deltaTime);
            if (Mathf.Abs(mBasePosition - mEndPosition) <= mRange)
            {//范围判定，如果基础值和结束值进行对比小于或者等于范围的时候说明这个差值动画结束
                mBasePosition = mEndPosition;
                if (EndDo != null)
                {//判断空
                    // The end callback runs before the final per-frame callback, which still
                    // receives the snapped target value.
                    EndDo();
                }
            }
            //每帧执行方法
            EndToDo(mBasePosition);
           
        }
    }

    //设置值
    public void SetValue(float _Value)
    {
        mEndPosition = _Value;
    }

}
