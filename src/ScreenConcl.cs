/*
 * Forces landscape-left in Awake, then in Start allows auto rotation limited to both landscape
 * orientations, so the screen can flip between left and right landscape but never turns to
 * portrait.
 */
using UnityEngine;

public class ScreenConcl : MonoBehaviour
{
    void Awake()
    {
        //设置屏幕朝向为横屏
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    void Start()
    {
        //1.设置屏幕朝向为自动旋转
        Screen.orientation = ScreenOrientation.AutoRotation;

        //2.自动竖屏正置开关
        Screen.autorotateToPortrait = false;

        //3.自动竖屏倒置开关
        Screen.autorotateToPortraitUpsideDown = false;

        //4.自动横屏Left
        Screen.autorotateToLandscapeLeft = true;

        //5.自动横屏Right
        Screen.autorotateToLandscapeRight = true;
    }
}
