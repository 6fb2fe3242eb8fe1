/*
 * Marks a ResetSceneButton subclass for XLua and adds a static, log-only callback.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class ResetForLua : ResetSceneButton
{
    public static void SayBack()
    {
        Debug.Log("lua ResetSceneback");
    }
}
