/*
 * Drives a Unity panel with four content buttons and their matching close buttons. Each content
 * button hides the shared overlays through Common3DBtn, enables this object's Animator, and plays
 * one named state. It also hides ui3dshow and the parent of m_CloseBtn, then shows its FourModel
 * entry. Close buttons 0–3 play "NiuDunHuan_3DBtnShow", restore those panels, re-enable
 * LookObjHelper input and home the camera, and deactivate every FourModel entry one second later.
 * KaiShiTiaoJie and Close form a separate pair: each disables the Animator, puts
 * m_MainCtrlAnimator in a fixed pose and switches CanUse on every entry of ctrs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_YangShiShuangFengMainCtr : MonoBehaviour
{
	public Button[] m_4KuaiBtn;

	/// <summary>
	/// The handlers index entries 0 to 4, so this needs at least five entries; entry 4 is shown
	/// only by content button 0.
	/// </summary>
	public GameObject[] FourModel;

	/// <summary>
	/// Needs at least five entries: 0–3 leave a content view and 4 calls Close.
	/// </summary>
	public Button[] m_CloseBtns;

	/// <summary>
	/// Fetched from this GameObject in Start and stays null until then; every click handler and
	/// KaiShiTiaoJie use it.
	/// </summary>
	private Animator m_MainAnimaoCtr;

	public GameObject MainCtr;

	public GameObject m_MainCtrlAnimator;

	/// <summary>
	/// Only its parent is switched, hidden while a content view is open and shown again by the
	/// close buttons.
	/// </summary>
	public GameObject m_CloseBtn;

	public GameObject[] m_2DShow;

	public GameObject[] AllCtrs;

	public GameObject[] yanshiObj;

	public GameObject[] yanshiNoObj;

	public GameObject[] matChangeObj;

	public GameObject TiaoWen;

	public GameObject CoverBack;

	public GameObject pmz;

	public GameObject SheXian;

	public GameObject JiGuangBuDong1;

	public GameObject ui3dshow;

    /// <summary>
    /// KaiShiTiaoJie sets CanUse to false on every entry and Close sets it back to true.
    /// </summary>
    public AssWuLiNew_OnClickRespond[] ctrs;

    public GameObject title;

    public SoundManagerFor_DORDALIA soundManager;

    public void Opentitle() {
        this.title.SetActive(true);
    }

	/// <summary>
	/// Common3DBtn later hides TiaoWen again, but it leaves CoverBack visible.
	/// </summary>
	public void TiaoWenChuXian()
	{
		TiaoWen.SetActive(true);
        CoverBack.SetActive(true);
        print("条纹出现");
	}
    /// <summary>
    /// The Animator is fetched before the listeners are added, and the listeners read the field
    /// only when clicked.
    /// </summary>
    void Start()
    {
        CameraGuiWei();
        m_MainAnimaoCtr = GetComponent<Animator>();
        Init4KuaiBtn();
        InitCloseBtns();
    }

    public void CameraGuiWei()
    {   
        // Every call sets the same three values and then homes the camera; Close and close buttons
        // 0–3 call this to restore the view.
        LookObjHelper.SetGuiWei(140,20,40);
         LookObjHelper.CameraHoming();
    } 
    public void KaiShiTiaoJie()  
    {
        print("开始调节");
        JiGuangBuDong1.SetActive(true);
        SheXian.SetActive(true);
        CoverBack.SetActive(true);
        // The Animator is disabled right after Play, so it stops driving transforms and the pose
        // set at the end of this method is not overwritten.
        m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
        m_MainAnimaoCtr.StopPlayback();
        m_MainAnimaoCtr.enabled = false;
        FourModel[0].gameObject.SetActive(true);

        yanshiNoObj[1].gameObject.SetActive(false);

        // Input and every ctrs entry are locked while adjusting; close button 4 unlocks input and
        // then Close unlocks ctrs.
        LookObjHelper.SetCanDo(false);
        for (int i = 0; i < ctrs.Length; i++)
        {
            ctrs[i].CanUse = false;
        }

        // Close moves this back to position zero with rotation (20, 120, 0).
        m_MainCtrlAnimator.gameObject.transform.localPosition = new Vector3(0.2f, 0.13f, -0.77f);
        m_MainCtrlAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(156.5f, 6, 10));

       
    }

    public void Close()
    {
        m_MainAnimaoCtr.StopPlayback();
        m_MainAnimaoCtr.enabled = false;

        ui3dshow.SetActive(true);
        // Shows every yanshiObj entry and hides every yanshiNoObj entry, which undoes what content
        // button 0 showed.
        CloseOrOpenNo(yanshiObj, true);
        CloseOrOpenNo(yanshiNoObj, false);
        m_MainCtrlAnimator.gameObject.transform.localPosition = Vector3.zero;
      
        m_MainCtrlAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(20, 120, 0));
        CameraGuiWei();
        for (int i = 0; i < ctrs.Length; i++)
        {
            ctrs[i].CanUse = true;
        }
    }

    private void Init4KuaiBtn()
	{
		// Only null is checked; a shorter array throws IndexOutOfRangeException from Start when
		// index 3 is reached.
		if (m_4KuaiBtn != null)
		{
			// Unlike buttons 1–3, this one moves pmz, shows FourModel[4] and yanshiNoObj[1], and
			// leaves LookObjHelper input as it is.
			m_4KuaiBtn[0].gameObject.GetComponent<Button>().onClick.AddListener(delegate
			{
                m_MainAnimaoCtr.enabled = true;
				Common3DBtn();
                pmz.transform.localPosition = new Vector3(1.105f, 1.24178f, 0.231f);
                FourModel[0].gameObject.SetActive(false);
                FourModel[4].gameObject.SetActive(true);
               // Rebind resets the Animator to its default bindings so the state plays from a
               // clean pose.
               m_MainAnimaoCtr.Rebind();
                m_MainAnimaoCtr.Play("NiuDunHuan_YanShi");
     
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                ui3dshow.SetActive(false);
                yanshiNoObj[1].SetActive(true);
               });
			m_4KuaiBtn[1].gameObject.GetComponent<Button>().onClick.AddListener(delegate
			{
                SheXian.SetActive(false);
				Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);

                m_MainAnimaoCtr.enabled = true;
                m_MainAnimaoCtr.Play("NiuDunHuan_GaiNian");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);

                FourModel[1].SetActive(true);
                LookObjHelper.SetCanDo(false);
                // Close button 1 calls soundManager.Stop to end this sound.
                soundManager.Play("0");
            });
			m_4KuaiBtn[2].gameObject.GetComponent<Button>().onClick.AddListener(delegate
			{
				Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);

                m_MainAnimaoCtr.enabled = true;
                 m_MainAnimaoCtr.Play("NiuDunHuan_FenXi");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                 FourModel[2].SetActive(true);
                LookObjHelper.SetCanDo(false);
            });
			m_4KuaiBtn[3].gameObject.GetComponent<Button>().onClick.AddListener(delegate
			{
				Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);

                m_MainAnimaoCtr.enabled = true;
                m_MainAnimaoCtr.Play("NiuDunHuan_YingYong");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);

                FourModel[3].SetActive(true);
                LookObjHelper.SetCanDo(false);
            });
		}
	}
    /// <summary>
    /// Waits one second, then deactivates every entry of objs; with an empty array nothing is
    /// changed.
    /// </summary>
    IEnumerator CloseOrOpen(GameObject[] objs,bool bl)
    {
        yield return new WaitForSeconds(1f);
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Sets each entry to bl at once; with an empty array nothing is changed.
    /// </summary>
    void CloseOrOpenNo(GameObject[] objs,bool bl)
    {
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(bl);
            }
        }
    }
    void InitCloseBtns()
    {
        if (m_CloseBtns != null)
        {
            m_CloseBtns[0].onClick.AddListener(delegate ()
            {
                Common3DBtn();
                ui3dshow.SetActive(true);
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");

                FourModel[0].gameObject.SetActive(false);         
                // The one-second delay lets the show state begin before all FourModel entries,
                // including the one just opened, are hidden.
                StartCoroutine(CloseOrOpen(FourModel,false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                LookObjHelper.SetCanDo(true);
                CameraGuiWei();
             });
            m_CloseBtns[1].onClick.AddListener(delegate ()
            {
            soundManager.Stop();
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                FourModel[1].gameObject.SetActive(false);
                StartCoroutine(CloseOrOpen(FourModel, false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                ui3dshow.SetActive(true);
                CameraGuiWei();
                LookObjHelper.SetCanDo(true);
            });
            m_CloseBtns[2].onClick.AddListener(delegate ()
            {
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                FourModel[2].gameObject.SetActive(false);
                StartCoroutine(CloseOrOpen(FourModel, false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                ui3dshow.SetActive(true);
                CameraGuiWei();
                LookObjHelper.SetCanDo(true);
            });
            m_CloseBtns[3].onClick.AddListener(delegate ()
            {
                m_MainAnimaoCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                FourModel[3].gameObject.SetActive(false);
                StartCoroutine(CloseOrOpen(FourModel, false));
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                ui3dshow.SetActive(true);
                CameraGuiWei();
                LookObjHelper.SetCanDo(true);
            });
            // Skips Common3DBtn and the coroutine, hiding only FourModel[3]; input is enabled
            // before Close restores the camera and ctrs.
            m_CloseBtns[4].onClick.AddListener(delegate ()
            {
                FourModel[3].gameObject.SetActive(false);
                LookObjHelper.SetCanDo(true);
                Close();
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
            });
        }
    }
    /// <summary>
    /// Hides TiaoWen, SheXian, JiGuangBuDong1 and every AllCtrs entry; CoverBack is left as it is.
    /// </summary>
    private void Common3DBtn()
    {
        TiaoWen.SetActive(false);
        SheXian.SetActive(false);
        JiGuangBuDong1.SetActive(false);
        if (AllCtrs != null) {
             for (int i = 0; i < AllCtrs.Length; i++)
             {
                AllCtrs[i].SetActive(false);
             }
        }
    }
    void Update()
    {

    }
}
