/*
 * Drives the menu UI. Animator bools slide the main window and other panels in and out, and a
 * coroutine moves the UI camera with iTween and changes its field of view. Awake finds animators
 * and panels by name and Start hides them. The public methods, called by buttons and by
 * AssYouBiaoKaChi_Core, show one content area at a time while moving the main window out.
 */
using UnityEngine;
using System.Collections;

public class AssYouBiaoKaChi_Game_manager : MonoBehaviour
{
    public Animator ani_main_window;

    public Animator ani_text1;

    public Animator ani_win_seting;

    public Animator ani_audio;

    Animator ani_help;
    Animator ani_Show;
    Animator ani_video;

    private GameObject YouBiaoChiBegin;

    public Camera CamUi;

    private GameObject Jieshao;

    AssYouBiaoKaChi_Core Mycore;

    private void Awake()
    {
        // GameObject.Find only sees active objects, so these must be active when the scene loads;
        // Start hides them afterwards.
        Mycore = GameObject.Find("Canvas").GetComponent<AssYouBiaoKaChi_Core>();
        YouBiaoChiBegin = GameObject.Find("YouBiaoChiBegin");
        Jieshao = GameObject.Find("youbiaochijieshao");
        ani_video = GameObject.Find("main_seting_video").GetComponent<Animator>();
        ani_help = GameObject.Find("Help").GetComponent<Animator>();
        ani_Show = GameObject.Find("TextShow").GetComponent<Animator>();
    }

    private void SetInVisble(GameObject obj, bool mb)
    {
        if (obj)
        {
           obj.SetActive(mb);
        }
    }

    public void CamIn()
    {
        main_window_out();
        // Zooms in with field of view 20 at y 20; CamOut goes back with 35 at y 0.
        StartCoroutine(fiC(20, 20, true));
     
    }

    /// <summary>
    /// When mybool is true, the field of view changes at once, before the 1-second move. Otherwise
    /// it changes only after waiting out the move.
    /// </summary>
    private IEnumerator fiC(int f, int Vy , bool mybool)
    {
        if (mybool)
        {
            CamUi.fieldOfView = f;
            iTween.MoveTo(CamUi.gameObject, new Vector3(0, Vy,-100), 1f);
            yield return null;
        }
        else
        {
            
            iTween.MoveTo(CamUi.gameObject, new Vector3(0,Vy,-100),1f);
            yield return new WaitForSeconds(1f);
            CamUi.fieldOfView = f;

        }
        
    }

    public void CamOut()

    {

        main_window_in();
        StartCoroutine(fiC(35, 0, false));
      
    }

    void OnEable()
    {
        main_window_in();
    }


    void Start()
    {
        // These overwrite any inspector assignments of the same fields.
        ani_text1 = GameObject.Find("sp_synspsis").GetComponent<Animator>();
        ani_main_window = GameObject.Find("mian_windows").GetComponent<Animator>();
        ani_win_seting = GameObject.Find("main_seting").GetComponent<Animator>();
        ani_Show.gameObject.SetActive(false);
        ani_video.gameObject.SetActive(false);
        if (YouBiaoChiBegin)
        {
          YouBiaoChiBegin.SetActive(false);
        }
        SetInVisble(Jieshao, false);
        ani_help.gameObject.SetActive(false);
    }

    public void Yanshi()
    {
        main_window_out();
        SetInVisble(YouBiaoChiBegin, true);
        YouBiaoChiBegin.transform.localRotation = Quaternion.identity;
        SetInVisble(Jieshao, false);

    }

    public void JieShao()
    {
        Mycore.TDGuiWei();
        main_window_out();
        SetInVisble(Jieshao, true);
        SetInVisble(YouBiaoChiBegin, false);
    }

    public void JiaoHu()
    {
        main_window_out();
        SetInVisble(YouBiaoChiBegin, false);
        SetInVisble(Jieshao, false);
    }

    /// <summary>
    /// Checks the current state on layer 0 by name. During a transition this is still the state
    /// being left, so the toggle follows that state.
    /// </summary>
    public void main_window_InOrOut()
    {
        if (ani_main_window.GetCurrentAnimatorStateInfo(0).IsName("main_windows_out"))
        {
            main_window_in();
        }
        else
        {
            main_window_out();
        }
    }

    public void text_in()
    {
        ani_text1.gameObject.SetActive(true);
        ani_text1.SetBool("sp_in", true);
        // After 10 seconds, WaitTime slides the main window back in and hides the text.
        StartCoroutine(WaitTime(10));

    }

    public void AniStart()
    {
        // Sets both flags true, so which state wins depends on the animator's transitions.
        ani_main_window.SetBool("main_windows_out", true);
        ani_main_window.SetBool("main_windows_in", true);
    }

    public void main_window_out()
    {
        ani_main_window.SetBool("main_windows_out", true);
        // The in and out bools are always set as an opposite pair here, so only one direction is
        // requested.
        ani_main_window.SetBool("main_windows_in", false);
    }

    public void main_window_in()
    {
        ani_main_window.SetBool("main_windows_out", false);
        ani_main_window.SetBool("main_windows_in", true);
    }

    IEnumerator WaitTime(float waittime)
    {
        yield return new WaitForSeconds(waittime);
        main_window_in();
        ani_text1.SetBool("sp_in", false);
        ani_text1.gameObject.SetActive(false);

    }

    public void win_seting_in()
    {
        ani_win_seting.SetBool("win_seting_in", true);
    }

    public void win_seting_out()
    {
        ani_win_seting.SetBool("win_seting_in", false);
    }

    public void win_Audio_in()
    {
        ani_audio.gameObject.SetActive(true);
        ani_audio.SetBool("volume_in", true);
        ani_audio.SetBool("volume_out", false);
    }

    public void win_Audio_out()
    {
        ani_audio.SetBool("volume_out", true);
        ani_audio.SetBool("volume_in", false);
    }

    public void HelpOut()
    {
        // The Help panel's animator reuses the volume_in and volume_out parameter names, as
        // ShowOut does for TextShow.
        ani_help.SetBool("volume_out", true);
        ani_help.SetBool("volume_in", false);
    }

    public void ShowOut()
    {
        ani_Show.SetBool("volume_out", true);
        ani_Show.SetBool("volume_in", false);
    }

    public void win_video_in()
    {
        // The panel is activated first, then slide-in is set and slide-out cleared.
        ani_Show.gameObject.SetActive(true);
        ani_Show.SetBool("video_in", true);
        ani_Show.SetBool("video_out", false);
    }

    public void win_video_out()
    {
        ani_Show.SetBool("video_out", true);
        ani_Show.SetBool("video_in", false);
    }
}
