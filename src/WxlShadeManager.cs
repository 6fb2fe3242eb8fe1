using UnityEngine;

/// <summary>
/// No behaviour yet.
/// </summary>
public class WxlShadeManager : MonoBehaviour
{
    public WxlShadeManager()
    {

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
