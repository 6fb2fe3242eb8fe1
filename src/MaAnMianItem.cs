/*
 * When enabled, snaps m_Camera to the position, rotation and scale of m_TargetCamera and sets the
 * field of view of its "Main" child camera to 9. It then plays the animator state named after this
 * object and freezes that animation about 0.01 s later, so it holds near its first frame.
 */
using UnityEngine;
using System.Collections;

public class MaAnMianItem : MonoBehaviour {

    public GameObject m_Camera;
    public GameObject m_TargetCamera;

    private void OnEnable()
    {
        ChangeCamera();
        this.gameObject.GetComponent<Animator>().Play(gameObject.name);
        StartCoroutine(WiteTime(0.01f));
    }
    IEnumerator WiteTime(float m_Time)
    {
        yield return new WaitForSeconds(m_Time);
        // Speed 0 pauses the Animator on its current pose, and nothing in this class sets the
        // speed back.
        this.gameObject.GetComponent<Animator>().speed = 0;
    }

    private void ChangeCamera()
    {
        if (m_Camera!=null&&m_TargetCamera!=null)
        {
            m_Camera.transform.rotation = m_TargetCamera.transform.rotation;
            m_Camera.transform.position = m_TargetCamera.transform.position;
            m_Camera.transform.localScale = m_TargetCamera.transform.localScale;
            m_Camera.gameObject.transform.Find("Main").GetComponent<Camera>().fieldOfView = 9;
        }
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
