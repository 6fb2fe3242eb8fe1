/*
 * An empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class DraUITool : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
