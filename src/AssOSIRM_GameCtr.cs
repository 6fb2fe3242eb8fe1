/*
 * Plays, pauses and rewinds the "MyAnimation" clip on the Animation component of this same
 * GameObject. GameStart plays the clip, GameStop sets its speed to 0, and BackUp runs it backwards
 * at backspeed for time seconds before stopping it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssOSIRM_GameCtr : MonoBehaviour
{
    private Animation myanimator;
    private int pauseindex;
    public float time;
    public float backspeed;
    void Start()
    {
        // The Animation is looked up in Start, so the other methods depend on Start having run and
        // on the component being present.
        myanimator = GetComponent<Animation>();
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    public void GameStart()
    {
        myanimator.Play("MyAnimation");
        myanimator["MyAnimation"].speed = 1;
    }
    /// <summary>
    /// 暂停动画
    /// </summary>
    public void GameStop()
    {
        myanimator["MyAnimation"].speed = 0;
    }
    /// <summary>
    /// 动画倒退
    /// </summary>
    public void BackUp()
    {
        // Each call starts its own coroutine. When calls overlap, each coroutine sets the speed to
        // 0 once its own delay has passed.
        StartCoroutine(BackAni());
    }

    IEnumerator BackAni()
    {
        //将速度设置为负数，即为向后退
        myanimator["MyAnimation"].speed = -backspeed;
        yield return new WaitForSeconds(time);
        //结束动画
        myanimator["MyAnimation"].speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
