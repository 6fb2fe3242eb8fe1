/*
 * Switches between a menu and five content groups. Each view button slides the menu left and shows
 * only its matching group. Each back button slides the menu right, plays its group's RightAll clip
 * and hides every group 1 s later. Indices 0 to 4 are fixed, so m_BackToMunu, m_ChaKan and m_Group
 * each need at least five entries.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
using DG.Tweening;
using HighlightingSystem;

public class ar_shuxue_sinxdemijishuzhankai_v1_s1_c1_t2017_9_15_17_58_04_w5 : MonoBehaviour
{

    public GameObject m_MenuGroup;
    public Button[] m_BackToMunu;

    public GameObject m_GroupBase;
    public Button[] m_ChaKan;
    public GameObject[] m_Group;

    void Awake()
    {
        AutoRotationHelper.Left();
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Init()
    {
        InitBtn();
    }

    void InitBtn()
    {
        ChaKanAnNiuInit();
        InitBtnBackToMenu();
    }

    void InitBtnBackToMenu()
    {
        // Back button i plays the exit clip of group i, pairing by index with m_ChaKan[i].
        m_BackToMunu[0].onClick.AddListener(() =>
        {
            MenuRightAnimator();
            AllGroupRight(0);
            CloseAllGroup();
        });
        m_BackToMunu[1].onClick.AddListener(() =>
        {
            MenuRightAnimator();
            AllGroupRight(1);
            CloseAllGroup();
        });
        m_BackToMunu[2].onClick.AddListener(() =>
        {
            MenuRightAnimator();
            AllGroupRight(2);
            CloseAllGroup();
        });
        m_BackToMunu[3].onClick.AddListener(() =>
        {
            MenuRightAnimator();
            AllGroupRight(3);
            CloseAllGroup();
        });
        m_BackToMunu[4].onClick.AddListener(() =>
        {
            MenuRightAnimator();
            AllGroupRight(4);
            CloseAllGroup();
        });
    }

    private void CloseAllGroup()
    {
        // The 1 s delay lets RightAll play before the groups are deactivated. A group shown during
        // that second is hidden too.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f, () =>
        {
            foreach (GameObject m_OBj in m_Group)
            {
                m_OBj.gameObject.SetActive(false);
            }
        }));
    }

    void ChaKanAnNiuInit()
    {
        m_ChaKan[0].onClick.AddListener(() =>
        {
            MenuLeftAnimator();
            ReshGroup(0);
        });
        m_ChaKan[1].onClick.AddListener(() =>
        {
            MenuLeftAnimator();
            ReshGroup(1);
        });
        m_ChaKan[2].onClick.AddListener(() =>
        {
            MenuLeftAnimator();
            ReshGroup(2);
        });
        m_ChaKan[3].onClick.AddListener(() =>
        {
            MenuLeftAnimator();
            ReshGroup(3);
        });
        m_ChaKan[4].onClick.AddListener(() =>
        {
            MenuLeftAnimator();
            ReshGroup(4);
        });
    }

    private void ReshGroup(int m_Idex)
    {
        // Hiding all groups first leaves exactly one group active afterwards.
        foreach (GameObject m_OBj in m_Group)
        {
            m_OBj.gameObject.SetActive(false);
        }
        m_Group[m_Idex].gameObject.SetActive(true);
    }


    private void MenuLeftAnimator()
    {
        m_MenuGroup.GetComponent<Animator>().Play("Left");
    }

    private void MenuRightAnimator()
    {
        m_MenuGroup.GetComponent<Animator>().Play("Right");
    }

    private void AllGroupRight(int m_Index)
    {
        // Each group needs an Animator with a RightAll state.
        m_Group[m_Index].GetComponent<Animator>().Play("RightAll");
    }

    private void AllGroupLeft(int m_Index)
    {
        m_Group[m_Index].GetComponent<Animator>().Play("LeftAll");
    }


}
