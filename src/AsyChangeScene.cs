/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class AsyChangeScene : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }

}
