/*
 * Plays the named movie full screen on a black background with the playback controls hidden.
 */
using UnityEngine;

/**
* 视频播放助手
* **/
public class MoveHelper : MonoBehaviour
{ 
    /// <summary>
    /// 点击播放视频的方法
    /// </summary>
    /// <param name="m_MoveName"></param>
    public static void Hidden(string m_MoveName)
    {
        Handheld.PlayFullScreenMovie(m_MoveName, Color.black, FullScreenMovieControlMode.Hidden);
    }
}
