/*
 * When this Toggle turns on, every mesh renderer under the scene object named BallValve gets the
 * transparent material, except those on objects whose trimmed name equals this toggle's trimmed
 * name, which get GQ_MD_Mental. Turning the toggle off changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssHuafaJiHe_BallValve : MonoBehaviour
{
    MeshRenderer[] GQ_MD_AllMeshRendeders;
    /// <summary>
    /// 材质球
    /// </summary>
    public Material GQ_MD_Mental;
    /// <summary>
    /// 可透明的材质球
    /// </summary>
    public Material GQ_MD_Transparent;
    Toggle tog;
    public string MatName = "BYMD/TransparentBalllvalue";
    // Use this for initialization
    void Start()
    {
        // Replaces any Inspector value with the material loaded from the MatName path in a
        // Resources folder.
        GQ_MD_Transparent = Resources.Load<Material>(MatName);
        // Renderers are collected once at start; GetComponentsInChildren without arguments skips
        // inactive children, so parts inactive then are never recoloured.
        GQ_MD_AllMeshRendeders = GameObject.Find("BallValve").GetComponentsInChildren<MeshRenderer>();
        tog = GetComponent<Toggle>();
        tog.onValueChanged.AddListener(SetTransparent);
    }


    /// <summary>
    /// 如果是当前选中的部分变为正常材质 其余的透明
    /// </summary>
    /// <param name="isChange">如果换位清空</param>
    void SetTransparent(bool isChange)
    {
        print("SetTransparent");
        if (isChange)
        {
            for (int i = 0; i < GQ_MD_AllMeshRendeders.Length; i++)
            {
                GQ_MD_AllMeshRendeders[i].material = GQ_MD_Transparent;
                // A toggle named "Stem " matches a renderer on "Stem", which ends with the normal
                // material.
                if (gameObject.name.Trim().Equals(GQ_MD_AllMeshRendeders[i].gameObject.name.Trim()))
                {
                    GQ_MD_AllMeshRendeders[i].material = GQ_MD_Mental;
                }
            }
        }
    }
}
