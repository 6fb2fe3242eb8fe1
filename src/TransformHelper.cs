/*
 * Static helpers for Transform hierarchies and uGUI lookups. LookAtTarget moves a rotation part of
 * the way toward a direction. FindChild searches an object's whole subtree by name, and
 * FindInputField, FindText, FindImage and FindButton build on it, calling GetComponent on the
 * object it finds. GetChild, by contrast, looks only at direct children.
 */
using UnityEngine;
using UnityEngine.UI;

class TransformHelper
{

    /// <summary>
    /// 朝向目标插值,从当前位置朝目标进行插值
    /// </summary>
    /// <param name="targetDirection">目标方向决定朝向</param>
    /// <param name="transform">该物体的transform</param>
    /// <param name="rotationSpeed">朝向插值速度</param>
    public static void LookAtTarget(Vector3 targetDirection, Transform transform, float rotationSpeed)
    {
        // A zero vector has no direction to face, so the rotation is left unchanged.
        if (targetDirection != Vector3.zero)
        {
            Quaternion lookRotation = Quaternion.LookRotation(targetDirection, Vector3.up);
            // rotationSpeed is a Lerp fraction, which Quaternion.Lerp clamps to 0..1. For example,
            // 0.1 per call closes 10% of the remaining angle each time, so the object eases toward
            // the target rather than snapping to it.
            transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, rotationSpeed);
        }
    }

    /// <summary>
    /// 查找子节点
    /// </summary>
    public static Transform FindChild(Transform trans, string goName)
    {
        // Transform.Find checks direct children first, and also resolves slash-separated paths.
        Transform child = trans.Find(goName);
        if (child != null)
            return child;
        Transform go = null;
        // Otherwise it recurses depth-first through the children in order. Example: a root has
        // children A and B, and the name exists only under B. Find fails, A's subtree returns
        // null, and B's subtree returns the match. The first match found in this order wins.
        for (int i = 0; i < trans.childCount; i++)
        {
            child = trans.GetChild(i);
            go = FindChild(child, goName);
            if (go != null)
                return go;
        }
        // Returns null when no object in the subtree has the name.
        return null;
    }
    /// <summary>
    /// 查找Input控件
    /// </summary>
    public static InputField FindInputField(Transform trans, string goName)
    {
        InputField component = null;
        // GetComponent checks only the object that was found, not its children.
        component = FindChild(trans, goName).GetComponent<InputField>();
        if (component != null)
            return component;
        return null;
    }
    /// <summary>
    /// 查找Text控件
    /// </summary>
    public static Text FindText(Transform trans, string goName)
    {
        Text component = null;
        component = FindChild(trans, goName).GetComponent<Text>();
        if (component != null)
            return component;
        return null;
    }
    /// <summary>
    /// 查找Image控件
    /// </summary>
    public static Image FindImage(Transform trans, string goName)
    {
        Image component = null;
        component = FindChild(trans, goName).GetComponent<Image>();
        if (component != null)
            return component;
        return null;
    }
    /// <summary>
    /// 查找Button控件
    /// </summary>
    public static Button FindButton(Transform trans, string goName)
    {
        Button component = null;
        component = FindChild(trans, goName).GetComponent<Button>();
        if (component != null)
            return component;
        return null;
    }

    /// <summary>
    /// 用于查找内存、页号、页内偏址、地址寄存器、状态位、物理块、逻辑地址、物理地址的text
    /// </summary>
    public static Text GetChild(Transform trans, string goName)
    {
        Text component = null;
        // Unlike the Find helpers, this searches direct children only, or a slash path, not the
        // whole subtree.
        Transform transChild = trans.Find(goName);
        component = transChild.GetComponent<Text>();
        if (component != null)
            return component;
        return null;

    }
}
