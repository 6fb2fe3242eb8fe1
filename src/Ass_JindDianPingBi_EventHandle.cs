/*
 * Relays calls, such as animation events, to subscribers through five parameterless events, and
 * stores a switch flag that CanPlay sets and logs.
 */
using UnityEngine;

//游戏中一些动画的动画事件的处理事件
public class Ass_JindDianPingBi_EventHandle : MonoBehaviour {

    //定义委托类型
    public  delegate void PlayDianLiu();
    //定义委托变量
    public  event PlayDianLiu PlayWithElc;
    //定义委托变量
    public event PlayDianLiu CloseLongZi;

    public event PlayDianLiu CloseAni;

    public event PlayDianLiu OpenAni;

    public event PlayDianLiu StopWAni;

    //判断是否发出电流
    public bool isPlayElc = false;

    private Animator anim;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
	}
    
    private void OnEnable()
    {
    }
    public void CanPlay(bool bl)
    {
        // Only stores and logs the flag; no event is raised from it here.
        isPlayElc = bl;
        Debug.Log("开关的状态是+" +isPlayElc);

    }
    public void PlAYELC()
    {
        // The null check skips raising when no handler is attached, since invoking an event with
        // no subscribers would throw a NullReferenceException.
        if (PlayWithElc != null)
        {
            PlayWithElc();
        }
    }

    public void ActionTwo()
    {
        // The same guarded pattern repeats below, each method raising only its own event.
        if (CloseLongZi != null)
        {
            CloseLongZi();
        }
    }
   
    public void CloseWoManAni()
    {
        if(CloseAni!=null)
        {
            CloseAni();
        }
    }
     
    public void OpenWoManAni()
    {
        if(OpenAni!=null)
        {
            OpenAni();
        }
    }
    public void StopAni()
    {
        if(StopWAni!=null)
        {
            StopWAni();
        }
    }
}
