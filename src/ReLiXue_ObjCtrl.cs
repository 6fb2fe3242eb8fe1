/*
 * Each frame, a left-mouse release over any collider toggles a shared flag and plays the state
 * named by m_AnimatorName on every animator in m_NuoDunAnimator, enabling them all when the flag
 * turns on and disabling them all when it turns off. A single-touch start only raycasts and logs
 * the hit name.
 */
using UnityEngine;

public class ReLiXue_ObjCtrl : MonoBehaviour
{

    public Animator[] m_NuoDunAnimator;

    private bool m_Play = false;

    public string m_AnimatorName = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        MousePick();
        MobilePick();
    }


    /// <summary>
    /// The parameter shadows the field of the same name, so the loop uses whatever the caller
    /// passes.
    /// </summary>
    public void AnimatorPlay(string m_AnimatorName)
    {
        // The flag flips once per call, so successive calls alternate between enabling and
        // disabling every animator.
        m_Play = !m_Play;
        for (int i = 0; i < m_NuoDunAnimator.Length; i++)
        {
            m_NuoDunAnimator[i].Play(m_AnimatorName);
            WXLLibs.Debuger.Log("动画状态机的名字是:" + m_AnimatorName);
            if (m_Play)
            {
                m_NuoDunAnimator[i].enabled = true;
            }
            else
            {
                m_NuoDunAnimator[i].enabled = false;
            }
        }
    }



    void MousePick()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray rayClick = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Any collider hit triggers the toggle, because the hit object is only logged.
            if (Physics.Raycast(rayClick, out hit))
            {

                Debug.Log(hit.transform.name);
                AnimatorPlay(m_AnimatorName);
            }
        }
    }

    void MobilePick()
    {
        // Only exactly one touch is handled; with zero or two or more touches the method returns
        // at once.
        if (Input.touchCount != 1)
            return;

        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            RaycastHit hit;
            Ray rayClick = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(rayClick, out hit))
            {
                Debug.Log(hit.transform.name);
            }
        }
    }



    void PlayMater()
    {

    }


}
