/*
 * Steps through five data views on an AR page, each pairing an animator state named Data_1 to
 * Data_5 with one entry of m_Data. A view is chosen by one of the first five child buttons of
 * m_AllBtn, or by the left and right gesture callbacks that Update passes to the base finger
 * helper on every frame. m_Count holds the current view as a 1-based number.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ar内容。
/// </summary>
public class caiwuguanli2ban_ar_p2_wuzhongtouzijuece : BaseFingerHelper {
    public Animator m_Ani;
    private int m_Count;

    public GameObject[] m_Data;
    public GameObject m_AllBtn;


    // Use this for initialization
    void Start() {
        InitBtn();
        Init();
    }

    // Update is called once per frame
    void Update() {
        MyFingerDo();
    }

    private void Awake() {
        AutoRotationHelper.Left();
    }

    private void InitBtn() {
        m_AllBtn.transform.GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(() => {
            BtnDo(1);
        });
        m_AllBtn.transform.GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => {
            BtnDo(2);
        });
        m_AllBtn.transform.GetChild(2).gameObject.GetComponent<Button>().onClick.AddListener(() => {
            BtnDo(3);
        });
        m_AllBtn.transform.GetChild(3).gameObject.GetComponent<Button>().onClick.AddListener(() => {
            BtnDo(4);
        });
        m_AllBtn.transform.GetChild(4).gameObject.GetComponent<Button>().onClick.AddListener(() => {
            BtnDo(5);
        });
    }

    private void BtnDo(int n_Count) {
        m_Ani.Play("Data_" + n_Count);
        ShowData(n_Count);
        m_Count = n_Count;
    }

    private void Init() {
        foreach (var item in m_Data) {
            item.gameObject.SetActive(false);
        }
        m_Data[0].gameObject.SetActive(true);
        m_Count = 1;
        m_Ani.Play("Data_1");
    }

    private void MyFingerDo() {
        FingerDo(() => {
            // Only the left and right gestures do anything; the other gesture callbacks are empty.
            DoOnce(Left);
        }, () => {
            DoOnce(Right);
        }, () => {
        }, () => {
        }, () => {
        }, () => {
        },() => {
        });
    }

    public override void FingerDo(System.Action m_Left, System.Action m_Right, System.Action m_Up, System.Action m_Down, System.Action m_Max, System.Action m_Mix, System.Action m_End) {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    /// <summary>
    /// Counts up and wraps past 5 back to 1, so Left from view 5 plays Data_1 and shows m_Data[0].
    /// </summary>
    private void Left() {
        m_Count++;
        if(m_Count > 5) {
            m_Count = 1;
        }
        m_Ani.Play("Data_" + m_Count);
        ShowData(m_Count);
    }

    private void Right() {
        m_Count--;
        // Wraps below 1 to 5, so Right from view 1 shows view 5.
        if(m_Count <= 0) {
            m_Count = 5;
        }
        m_Ani.Play("Data_" + m_Count);
        ShowData(m_Count);
    }

    private void ShowData(int m_Count) {
        foreach (var item in m_Data) {
            item.gameObject.SetActive(false);
        }
        // Converts the 1-based view number to an array index, so m_Data needs at least five
        // entries to cover views 1 to 5.
        m_Data[m_Count - 1].gameObject.SetActive(true);
    }
}
