/*
 * Drives two sets of toggles on an AR page. Side tabs in m_CeBianLan each show one m_ShowObj panel
 * and swap their own sprite and text colour. Analysis toggles in m_DuBangFenXi each show one
 * m_DoBangFenXi panel and one m_JianTou arrow and switch between a lit and a dark sprite. Start
 * first resets each set to a default with the first entry on and only then attaches the listeners,
 * so the resets fire none of them. Entry i of each toggle array drives entry i of its object
 * arrays.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class caiwuguanli2ban_ar_p1_dubanghengdengshi : MonoBehaviour
{
    public GameObject m_BaseColor;
    public Sprite[] m_GaiNianTrue;
    public Toggle[] m_CeBianLan;
    public GameObject[] m_ShowObj;
    public Sprite m_Liang;
    public Sprite m_An;
    public Toggle[] m_DuBangFenXi;
    public GameObject[] m_DoBangFenXi;
    public GameObject[] m_JianTou;

    // Use this for initialization
    void Start()
    {
        CeBianLanInit();
        DuBangFenXiInit();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs before Start, so AutoRotationHelper.Left is called before any toggle is set up.
    /// </summary>
    private void Awake() {
        AutoRotationHelper.Left();
    }

    private void CeBianLanInit() {
        DataInit();

        for(int i = 0; i < m_CeBianLan.Count(); i++) {
            CeBianLanShow(i);
        }
    }

    private void DataInit() {
        for(int i = 0; i < m_CeBianLan.Count(); i++) {
            m_CeBianLan[i].isOn = false;
        }
        for(int i = 0; i < m_ShowObj.Count(); i++) {
            m_ShowObj[i].gameObject.SetActive(false);
        }

        // Tab 0 is styled by hand because no listener exists yet to apply its selected sprite and
        // white text.
        m_CeBianLan[0].isOn = true;
        m_CeBianLan[0].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[1];
        m_CeBianLan[0].gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = Color.white;
        m_ShowObj[0].gameObject.SetActive(true);
    }

    private void CeBianLanShow(int n_Count) {
        m_CeBianLan[n_Count].onValueChanged.AddListener((bool m) => {
            // Every tab change, on or off, hides all analysis panels first.
            for(int i = 0; i < m_DoBangFenXi.Count(); i++) {
                m_DoBangFenXi[i].gameObject.SetActive(false);
            }
            if(m) {
                m_ShowObj[n_Count].gameObject.SetActive(true);
                m_CeBianLan[n_Count].gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = Color.white;
            }  else {
                m_ShowObj[n_Count].gameObject.SetActive(false);
                // An unselected tab's text takes the colour of the m_BaseColor image.
                m_CeBianLan[n_Count].gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = m_BaseColor.gameObject.GetComponent<Image>().color;
            }
            ChangeImage(n_Count,m);
        });
    }

    /// <summary>
    /// Tab n uses m_GaiNianTrue[2n] when off and m_GaiNianTrue[2n+1] when on; for example, tab 1
    /// turned on shows index 3. Indices above 2 match no case and keep their sprite.
    /// </summary>
    private void ChangeImage(int n_Count,bool n_Is) {
        switch(n_Count) {
            case 0:
            if(n_Is) {
                m_CeBianLan[0].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[1];
            }else{
                m_CeBianLan[0].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[0];
            }
            break;
            case 1:
            if(n_Is) {
                m_CeBianLan[1].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[3];
            } else {
                m_CeBianLan[1].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[2];
            }
            break;
            case 2:
            if(n_Is) {
                m_CeBianLan[2].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[5];
            }else{
                m_CeBianLan[2].gameObject.GetComponent<Image>().overrideSprite = m_GaiNianTrue[4];
            }
            break;
        }
    }

    private void DuBangFenXiInit() {
        DoBangFenXiInit();

        for(int i = 0; i < m_DuBangFenXi.Count(); i++) {
            DoBangFenXi(i);
        }
    }

    private void DoBangFenXiInit() {
        for(int i = 0; i < m_DuBangFenXi.Count(); i++) {
            m_DuBangFenXi[i].isOn = false;
        }
        for(int i = 0; i < m_DoBangFenXi.Count(); i++) {
            m_DoBangFenXi[i].gameObject.SetActive(false);
        }
        for(int i = 0; i < m_JianTou.Count(); i++) {
            m_JianTou[i].gameObject.SetActive(false);
        }

        // Only the first analysis toggle's sprite and arrow are set here; its m_DoBangFenXi panel
        // stays hidden until the toggle changes.
        m_DuBangFenXi[0].isOn = true;
        m_DuBangFenXi[0].gameObject.GetComponent<Image>().overrideSprite = m_Liang;
        m_JianTou[0].gameObject.SetActive(true);
    }

    private void DoBangFenXi(int n_Count) {
        // Turning a toggle off dims its sprite with m_An and hides both its panel and its arrow.
        m_DuBangFenXi[n_Count].onValueChanged.AddListener((bool m) => {
            if(m) {
                m_DoBangFenXi[n_Count].gameObject.SetActive(true);
                m_DuBangFenXi[n_Count].gameObject.GetComponent<Image>().overrideSprite = m_Liang;
                m_JianTou[n_Count].gameObject.SetActive(true);
            }else {
                m_DoBangFenXi[n_Count].gameObject.SetActive(false);
                m_DuBangFenXi[n_Count].gameObject.GetComponent<Image>().overrideSprite = m_An;
                m_JianTou[n_Count].gameObject.SetActive(false);
            }
        });
    }
}
