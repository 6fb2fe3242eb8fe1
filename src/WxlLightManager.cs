using UnityEngine;

public class WxlLightManager : MonoBehaviour
{
    /// <summary>
    /// No behaviour yet.
    /// </summary>
    public WxlLightManager()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
