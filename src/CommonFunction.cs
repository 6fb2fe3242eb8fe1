using UnityEngine;

/// <summary>
/// Carries no behaviour: the constructor and the Unity callbacks are empty.
/// </summary>
public class CommonFunction : MonoBehaviour
{
    public CommonFunction() {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
