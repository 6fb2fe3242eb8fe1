/*
 * Plays the move on m_MoveName's BombDownMoveTool, triggered either by a button click or, with
 * m_IsTogglePlayMove set, by the toggle turning on. Turning the toggle off does nothing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PlayMoveButton : MonoBehaviour
{
    public bool m_IsTogglePlayMove;


    Toggle toggle;
    public GameObject m_MoveName;

    Button m_Button;
    // Use this for initialization
    void Start()
    {
        if (m_IsTogglePlayMove)
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(ShowMoldule);
        }
        else
        {
            m_Button = gameObject.GetComponent<Button>();
            m_Button.onClick.AddListener(() => 	{

                DoSomeThing();
            });
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    void ShowMoldule(bool isShow)
    {
        if (isShow)
        {
            DoSomeThing();

        }
    }



    /// <summary>
    /// Being public, it can also be called from other code or UI events. The call throws if
    /// m_MoveName has no BombDownMoveTool, since GetComponent then returns null.
    /// </summary>
    public void DoSomeThing()
    {
        m_MoveName.gameObject.GetComponent<BombDownMoveTool>().PlayBombMove();
    }
}
