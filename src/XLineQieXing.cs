using HighlightingSystem;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forces the line's scale every frame so that animations or parent scaling cannot change its
/// thickness or length.
/// </summary>
public class XLineQieXing : MonoBehaviour
{
    public GameObject Line;

    // Update is called once per frame
    void Update()
    {
        Line.transform.localScale = new Vector3(0.5f, 500, 0.5f);
    }
}
