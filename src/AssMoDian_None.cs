using UnityEngine;

/// <summary>
/// Marker component. RmSort collects objects tagged with it as slot positions.
/// </summary>
public class AssMoDian_None: MonoBehaviour
{
    //this class is used for taggin a gameObject
}
