using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WxlNumberShow : MonoBehaviour
{
    private Image[] number;
    private int index;

    /// <summary>
    /// 展示数据的Image
    /// </summary>
    public Image[] showData;

    /// <summary>
    /// 计数器的Animator用来播放动画
    /// </summary>
    private Animator[] showDataAnimator;

    /// <summary>
    /// 用于动态查找图片资源的父物体
    /// </summary>
    public GameObject numberParent;

    /// <summary>
    /// 按钮点击计数
    /// </summary>
    public Button onClick;

    /// <summary>
    /// 当计数器加1时回传
    /// </summary>
    private System.Action<int> toDo;

    /// <summary>
    /// 防爆点击时长
    /// </summary>
    private float fangBaoTime = 1;

    /// <summary>
    /// 是否能点击
    /// </summary>
    private bool isCanClick = true;

    /// <summary>
    /// 当前是否已经初始化
    /// </summary>
    private bool mIsInit;

    /// <summary>
    /// 计时器
    /// </summary>
    private float timer;

    public void Init()
    {
        if (!mIsInit)
        {
            mIsInit = true;
            WxlDebug.Debu.Log("计数器初始化");
            // Exactly three slots are assumed, so showData needs at least three entries, each with
            // an Animator.
            showDataAnimator = new Animator[3];
            for (int i = 0; i < 3; i++)
            {
                showDataAnimator[i] = showData[i].GetComponent<Animator>();
            }

            // The child at position n supplies the sprite for digit n. The parent needs ten
            // children in order 0 to 9; an eleventh child would overrun this array.
            number = new Image[10];
            int count = 0;
            foreach (Transform child in numberParent.transform)
            {
                number[count] = child.gameObject.GetComponent<Image>();
                count++;
            }

            Animator ani = onClick.GetComponent<Animator>();
            // isCanClick guards against rapid clicks and Update releases it later. Clicking again
            // after the release starts a second ten-step coroutine that runs alongside the first,
            // and both raise the same index.
            onClick.onClick.AddListener(() =>
            {
                if (isCanClick)
                {
                    isCanClick = false;
                    StartCoroutine(ClickTenIeIEnumerator());
                    // Rebind resets the button's Animator so "JishuClick" starts from its first
                    // frame on every accepted click.
                    ani.Rebind();
                    ani.Play("JishuClick");
                }
            });

            //防止丢失
            rectMask2D.enabled = true;
        }
        // Every call, first or not, resets the counter and shows 000.
        CleanData();
        SetNumber(index);
        Aniamtor(0, "Timer");
    }

    public void Stop()
    {
        // Stops both the ten-step and the digit-animation coroutines, then zeroes the state. The
        // sprites keep showing the last value until SetNumber runs again.
        StopAllCoroutines();
        CleanData();
    }

    private void CleanData()
    {
        index = 0; 
        lastDate = 0; 
        isCanClick = true;
        timer = 0;
    }

    /// <summary>
    /// Time only accumulates while clicks are locked. With the default fangBaoTime of 1, the button
    /// accepts input again about one second after a click.
    /// </summary>
    private void Update()
    {
        if (isCanClick.Equals(false))
        {
            timer += Time.deltaTime;
            if (timer > fangBaoTime)
            {
                isCanClick = true;
                timer = 0;
            }
        }
    }

    /// <summary>
    /// 设置防爆判断时间
    /// </summary>
    /// <param name="time"></param>
    public void SetFangBaoTime(float time)
    {
        fangBaoTime = time;
    }

    /// <summary>
    /// 设置回传
    /// </summary>
    /// <param name="toDo"></param>
    public void SetToDo(System.Action<int> toDo)
    {
        this.toDo = toDo;
    }

    /// <summary>
    /// 连续展示10次
    /// </summary>
    /// <returns></returns>
    IEnumerator ClickTenIeIEnumerator()
    {
        for (int i = 0; i < 10; i++)
        {
            index = index + 1;
            PlayAnimator(index);
            if (toDo != null)
            {
                toDo(index);
            }
            yield return new WaitForSeconds(2);
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="index"></param>
    public void PlayAnimator(int index)
    {
        StartCoroutine(NuberAniamtor(index));
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    IEnumerator NuberAniamtor(int index)
    {
        // lastDate still holds the old value during both the Exit and the Enter calls, because
        // SetNumber runs last. The same digit slots therefore play both clips, and the new sprite
        // appears with Enter.
        Aniamtor(index, "Exit");
        yield return new WaitForSeconds(0.5f);
        Aniamtor(index, "Enter");
        //显示当前值
        SetNumber(index);       
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="data"></param>
    /// <param name="name"></param>
    private void Aniamtor(int data,string name)
    {
        // Splits the value into hundreds, tens and units. For example, 127 gives 1, 2 and 7;
        // compared with a lastDate of 126, only the third slot plays.
        int first = (data / 100) % 10;
        int second = (data / 10) % 10;
        int third = data % 10;
        if (first.Equals((lastDate / 100) % 10) == false)
        {
            showDataAnimator[0].Play(name);
        }
        if (second.Equals((lastDate / 10) % 10) == false)
        {
            showDataAnimator[1].Play(name);
        }
        if (third.Equals(lastDate % 10) == false)
        {
            showDataAnimator[2].Play(name);
        }
    }

    /// <summary>
    /// 记录上一次数据
    /// </summary>
    private int lastDate;

    /// <summary>
    /// 设置数字
    /// </summary>
    /// <param name="data"></param>
    private void SetNumber(int data)
    {
        // Values outside 0–999 are only logged: the sprites and lastDate stay unchanged, so 1000
        // leaves 999 on screen.
        if (data >999 || data< 0)
        {
            WxlDebug.Debu.Log("显示的数字超出范围", data);
        }
        else
        {
            int first = (data / 100) % 10;
            int second = (data / 10) % 10;
            int third = data % 10;
            //显示的数字
            showData[0].sprite = number[first].sprite;
            showData[1].sprite = number[second].sprite;
            showData[2].sprite = number[third].sprite;
            lastDate = data;
        }
    }

    public RectMask2D rectMask2D;
}
