/*
 * Sets the RectTransform's offsets to zero at start, in the editor too, so the rect fills its
 * anchors.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TransformAuto : MonoBehaviour
{
    void Start()
    {
        GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
    }
}
