using UnityEngine;

/// <summary>
/// 归位助手
/// </summary>
public static class GuiWeiHelper
{
    /// <summary>
    /// 物体与目标变换相等（位置、旋转）
    /// </summary>
    public static void TransformXianDeng(GameObject obj, GameObject target)
    {
        WxlHelper.SameTransform(obj, target);
    }
}
