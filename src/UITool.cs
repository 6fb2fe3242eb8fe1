using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI 工具
/// </summary>
public static class UITool
{
    /// <summary>
    /// Toggle 高亮：选中时背景正常显示，未选中时变淡
    /// </summary>
    public static void ToggleGaoLiang(Toggle toggle)
    {
        toggle.targetGraphic.color = toggle.isOn ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.3f);
    }
}
