/*
 * Turns the object each frame to match the camera's rotation, offset by the rotation that carries
 * world up onto Normal, which Start computes once.
 */
using UnityEngine;

public class AssDianGongDianZi_LookAtScreen : MonoBehaviour
{
    public Camera m_Camera;
    private Quaternion direction;
    public Vector3 Normal = new Vector3(0, 1, 0);

    void Start()
    {
        direction =Quaternion.FromToRotation(new Vector3(0, 1, 0),Normal);
    }

    void Update()
    {
        if (gameObject.activeInHierarchy == true)
        {
            transform.rotation = m_Camera.transform.rotation * direction;
        }
    }
}
