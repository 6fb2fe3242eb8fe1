/*
 * Drives a four-panel Unity lesson screen. Panel 0 is the main view that yuanlie and applye leave.
 * Panel 1 plays an Animator clip with narration behind a play/pause/replay button. Panel 2 takes
 * two numbers from 1 to 4 through two keypads, and panel 3 animates the result. stateID records
 * which path Back should take, and BackEs unwinds each one. After valid input, ChangeLineParent
 * regroups a 4x4 grid of cells into up to four blocks around one chosen cell, and the mokuaiani
 * coroutine flies copies of those blocks to target slots before revealing the formula.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_DaiShuYuZiShi : MonoBehaviour {
    public Animator Show;
    public Image btn_Play;
    /// <summary>
    /// Three sprites that double as the play button's state: 0 play, 1 pause, 2 replay. BtnEvents
    /// and Update compare against them by reference.
    /// </summary>
    public Sprite[] btn_PlayNeed;
    public ar_shuxue_ShanShuoAni[] allShanShuo;
    public GameObject[] fourPanel;
    Button Back;
    Button YuanLi, Apply;
    /// <summary>
    /// Selects the BackEs branch: 0 main, 1 principle panel, 2 input panel, 3 result animation.
    /// IniActive also sets 1 while it shows panel 2, so the next Back goes to the main view.
    /// </summary>
    int stateID;
    int indexBtn;
    //闪光
    public GameObject[] flashObj;
    //输入框
    public InputField[] twofield;
    public KeyboardItemForDORDALIA[] twokeys;
    public Button InputButton;
    //四快
    public GameObject PanelHintError;
    /// <summary>
    /// The 16 grid cells in row-major order, indices 0-15, as ChangeLineParent addresses them.
    /// </summary>
    public Transform[] sixteenNum;
    public Transform[] fourKuai;
    /// <summary>
    /// World positions of the four blocks, filled by InI16Pos.
    /// </summary>
    public Vector3[] fourKuaiJiLu = new Vector3[4];
    /// <summary>
    /// Local positions of the 16 cells, captured by InI16Pos before any regrouping and reapplied by
    /// Pos16GuiWei.
    /// </summary>
    public Vector3[] sixteenNumBack = new Vector3[16];
    public Transform LeftParent;
    /// <summary>
    /// Destination per block index for the flying clones, read as world positions.
    /// </summary>
    public Transform[] fourKuaiDesPos;
    public GameObject m;
    public Text[] one;
    public Text[] two;
    public GameObject lineYouBian;
    public GameObject FinalGS;
    public Text zhengfuhao;
    public AudioSource bgSounds, Yinyue01;
    /// <summary>
    /// Narration playback time, saved on pause and written back on the next resume; it is 0 before
    /// the first pause.
    /// </summary>
    private float Yinyue_t;
    AnimatorStateInfo animatorInfo;  //这个参数取得动画的信息
    /// <summary>
    /// Set by each button press. Update clears it after swapping in the replay sprite, so the swap
    /// happens once per run.
    /// </summary>
    bool CanChangeSprite = false;
    //左上角区块
    public Transform leftQukuai_Active;
    //两输入框
    int NumOne;
    int NumTwo;
    public GameObject ANiLine;

    public Transform liangTiaoXianShang, liangTiaoXianXia;
    /// <summary>
    /// Clones of the active blocks, indexed by block number rather than by position in moveList.
    /// </summary>
    GameObject[] fourins = new GameObject[4];
    /// <summary>
    /// Indices of the blocks that were active when mokuaiani started; IniStop walks the same list.
    /// </summary>
    List<int> moveList = new List<int>();
    bool kaiGuanAni = false;
    /// <summary>
    /// Handle to the running mokuaiani, so that stoph can wait for it to finish.
    /// </summary>
    Coroutine mokuaiCo;
    // Use this for initialization
    void Start() {
        // ini adds the button listeners, so Start must be the only caller; calling it again would
        // attach every handler twice. InI16Pos must run before any input regroups the cells.
        ini();
        Inipanel();
        IniFlash();
        InputFieldCheck();
        InI16Pos();
        InitInputFieldText();
    }
    //初始化闪光
    public void IniFlash() {
        for (int MM = 0; MM < flashObj.Length; MM++) {
            flashObj[MM].SetActive(true);
        }

    }
    //记录坐标
    public void InI16Pos() {
        // Assumes 16 cells and 4 blocks; shorter arrays throw an index exception here.
        for (int i = 0; i < 16; i++) {
            sixteenNumBack[i] = sixteenNum[i].localPosition;
        }
        for (int i = 0; i < 4; i++) {
            fourKuaiJiLu[i] = fourKuai[i].position;
        }

    }
    //四块回位
    void fourPosGuiWei() {
        for (int i = 0; i < 4; i++) {
            fourKuai[i].position = fourKuaiJiLu[i];
        }
    }
    /// <summary>
    /// Undoes ChangeLineParent: each cell goes back under LeftParent, and the saved local position
    /// is applied in LeftParent's space. Each cell in turn becomes the first sibling, so the final
    /// order is reversed, with cell 15 first and cell 0 last.
    /// </summary>
    public void Pos16GuiWei() {
        for (int i = 0; i < 16; i++) {
            sixteenNum[i].SetParent(LeftParent);
            sixteenNum[i].transform.SetAsFirstSibling();
            sixteenNum[i].localPosition = sixteenNumBack[i];
            sixteenNum[i].gameObject.SetActive(true);
        }
    }
    //关闭闪光
    public void CloseFlash() {
        for (int i = 0; i < flashObj.Length; i++) {
            flashObj[i].SetActive(false);
        }

    }
    //清除提示
    void InitInputFieldText() {
        // Resets both keypads, the same call used after rejected input and at the end of the block
        // animation.
        twokeys[0].ReshInput(null);
        twokeys[1].ReshInput(null);
    }

    public void Inipanel() {
        // Expects at least four panels; any beyond index 3 are left untouched.
        for (int i = 0; i < 4; i++) {
            if (i != 0) {
                fourPanel[i].SetActive(false);
            }
        }
        fourPanel[0].SetActive(true);
    }

    private void ToPanel(int index) {
        // Shows only the panel at index among the first four; an index outside 0..3 hides all
        // four.
        for (int i = 0; i < 4; i++) {
            if (i != index) {
                fourPanel[i].SetActive(false);
            } else {
                fourPanel[i].SetActive(true);
            }
        }
    }

    private void ShowAni() {
        // Without a time argument, Play continues a state that is already playing, so resuming
        // after a pause keeps the clip's position. BtnEvents calls Rebind first when it needs a
        // true restart.
        Show.Play("start");
        Show.speed = 1;
    }

    private void ShowStop() {
        Show.Play("none");
        Show.speed = 1;
    }

    void ini() {
        indexBtn = 0;
        stateID = 0;
        CanChangeSprite = false;
        // Paths are resolved under this object; a missing child makes Find return null and
        // GetComponent throw.
        YuanLi = transform.Find("PanelAnimationMenu/bg/YuanLi").GetComponent<Button>();
        Apply = transform.Find("PanelAnimationMenu/bg/Apply").GetComponent<Button>();
        Back = transform.Find("Back/Button").GetComponent<Button>();
        YuanLi.onClick.AddListener(yuanlie);
        Apply.onClick.AddListener(applye);
        Back.onClick.AddListener(BackEs);
        InputButton.onClick.AddListener(InputButtonEs);
    }

    /// <summary>
    /// Entering the principle panel always shows the play sprite, so the first press of BtnEvents
    /// takes the start branch.
    /// </summary>
    void yuanlie() {
        ToPanel(1);
        stateID = 1;
        btn_Play.sprite = btn_PlayNeed[0];
    }

    void applye() {
        ToPanel(2);
        stateID = 2;
        // Re-lights both input hints and resets both keypads, so every visit to the input panel
        // starts fresh.
        IniActiveForBtn();
    }

    /// <summary>
    /// Pausing freezes Time.timeScale as well as the Animator, and stores the narration time for
    /// the next resume. Any other coroutine or WaitForSeconds in the scene stops with it.
    /// </summary>
    public void BtnEvents() {
        CanChangeSprite = true;
        if (btn_Play.sprite == btn_PlayNeed[0]) {
            print("动画开始");
            ShowAni();
            Yinyue01.Play();
            Yinyue01.time = Yinyue_t;
            btn_Play.sprite = btn_PlayNeed[1];
            Time.timeScale = 1;
        } else if (btn_Play.sprite == btn_PlayNeed[1]) {
            print("动画stop");
            Yinyue01.Pause();
            Yinyue_t = Yinyue01.time;
            Show.speed = 0;
            Time.timeScale = 0;
            btn_Play.sprite = btn_PlayNeed[0];
        } else if (btn_Play.sprite == btn_PlayNeed[2]) {
            print("动画Rebind");
            // Rebind returns the Animator to its default state, so ShowAni plays the clip from its
            // beginning.
            Show.Rebind();
            ShowAni();
            // Replay restarts the narration with the clip and shows pause while it plays.
            Yinyue01.Play();
            Time.timeScale = 1;
            btn_Play.sprite = btn_PlayNeed[1];
        }
    }

    // Update is called once per frame
    void Update() {
        // Only while panel 1 is shown and a run has been started: once the start state passes 95%
        // of its length, the button offers replay.
        if (fourPanel[1].activeInHierarchy && CanChangeSprite == true) {
            animatorInfo = this.Show.GetCurrentAnimatorStateInfo(0);
            if (animatorInfo.IsName("start") && animatorInfo.normalizedTime > 0.95f) {
                btn_Play.sprite = btn_PlayNeed[2];      //按钮的状态
                CanChangeSprite = false;
            }
        }


        ClickModelCheck();
    }

    void ClickModelCheck() {
        // Only while the input panel is shown and both hints are still lit, selecting the field
        // named InputFieldOne or InputFieldTwo turns off its own hint. Once one hint is off, this
        // check no longer runs, and the keypad listeners from InputFieldCheck handle the other.
        // The length test keeps index 2 in range when fewer panels are assigned.
        if (fourPanel.Length > 3 && fourPanel[2].activeInHierarchy && flashObj[0].activeInHierarchy && flashObj[1].activeInHierarchy) {
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<InputField>() != null) {
                string ss = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
                if (ss == "InputFieldOne") {
                    flashObj[0].SetActive(false);
                }
                if (ss == "InputFieldTwo") {
                    flashObj[1].SetActive(false);
                }
                Debug.Log("点击的物体是+" + ss);
            }
        }
    }

    public void BackEs() {
        switch (stateID) {
            case 0:
                ResetSceneButton.Close();
                print("程序退出");
                break;
            case 1:
                // Leaving the principle panel while paused must restore the time scale, or every
                // timed step in the scene stays stopped.
                Time.timeScale = 1;
                IniMain();
                InitInputFieldText();
                print("退出到主界面");
                break;
            case 2:
                IniMain();
                IniFlash();
                InitInputFieldText();
                print("退出到主界面");
                break;
            case 3:
                // From the result view back to input: snap the left block back, show panel 2,
                // return every cell to the grid, then destroy the clones. ClearObj also stops
                // every coroutine, so a half-finished mokuaiani cannot spawn more clones
                // afterwards.
                ZuoQuKuaiIni();
                IniActive();
                Pos16GuiWei();
                ClearObj();
                InitInputFieldText();
                print("退出到交互界面");
                break;
            default:
                break;
        }
    }

    #region 按钮区域
    void IniActiveForBtn() {
        IniFlash();
        InitInputFieldText();
    }
    //初始化显示主界面
    void IniMain() {
        ToPanel(0);
        stateID = 0;
    }
    //初始化显示交互界面
    void IniActive() {
        ToPanel(2);
        stateID = 1;
    }
    #endregion
    #region 输入区域
    //输入框闪光控制
    void InputFieldCheck() {
        // Pressing keypad 0 turns off flashObj[0], and keypad 1 turns off flashObj[1].
        twokeys[0].GetComponent<Button>().onClick.AddListener(delegate () { flashObj[0].SetActive(false); });
        twokeys[1].GetComponent<Button>().onClick.AddListener(delegate () { flashObj[1].SetActive(false); });
    }
    #endregion
    //左上方动画
    #region 左上方动画
    void ZuoQuKuaiIni() {
        // Any running iTween on the block must stop first, or an unfinished MoveTo would keep
        // overwriting the snapped position.
        iTween.Stop(leftQukuai_Active.gameObject);
        leftQukuai_Active.transform.localPosition = new Vector3(54, 48, 0);
    }
    void ZuoQuKuaiMmoving() {
        // Slides the block from local x 54 to -381 over one second; ZuoQuKuaiIni reverses it.
        iTween.MoveTo(leftQukuai_Active.gameObject, iTween.Hash("position", new Vector3(-381, 48, 0), "islocal", true, "time", 1));
    }
    #endregion
    //输入口提示输入故障
    #region 输入口提示输入故障
    void InputButtonEs() {
        // stateID becomes 3 before validation, so Back takes the case 3 path even after rejected
        // input.
        stateID = 3;
        string num1 = twokeys[0].Value.ToString();
        string num2 = twokeys[1].Value.ToString();

        // Both entries must convert to a value from 1 to 4. ToInt truncates, so a value that
        // converts to 4.5 counts as 4 and passes, while text that cannot be converted becomes 0
        // and is rejected.
        if (ToInt(num1) > 0 && ToInt(num1) < 5 && ToInt(num2) > 0 && ToInt(num2) < 5) {
            ZuoQuKuaiMmoving();
            NumOne = ToInt(twokeys[0].Value.ToString());
            NumTwo = ToInt(twokeys[1].Value.ToString());
            // SetMValue and ChangeLineParent must finish before mokuaiani, which records the
            // blocks that ChangeLineParent left active.
            SetMValue();
            ChangeLineParent();
            StartCoroutine(ToActivePanel());
        } else {
            StartCoroutine(OpenError());
            twokeys[0].ReshInput(null);
            twokeys[1].ReshInput(null);
        }
    }

    IEnumerator ToActivePanel() {
        // One frame passes before panel 3 is shown and the block animation starts.
        yield return null;
        ToPanel(3);
        ActiveAniStart();
    }

    void SetMValue() {
        // Hides the formula parts; mokuaiani later reveals m, lineYouBian and FinalGS in that
        // order.
        m.SetActive(false);
        FinalGS.SetActive(false);
        lineYouBian.SetActive(false);
        for (int i = 0; i < one.Length; i++) {
            one[i].text = NumOne.ToString();
            two[i].text = NumTwo.ToString();
        }
        // The sign is + when NumOne + NumTwo is even. n starts at -1 and flips t + 1 times: 2 + 3
        // = 5 flips 6 times back to -1, giving -, while 1 + 3 = 4 flips 5 times to +1, giving +.
        int t = NumOne + NumTwo;
        int n = -1;
        for (int i = 0; i < t + 1; i++) {
            n *= -1;
        }
        if (n > 0) {
            zhengfuhao.text = "+";
        }
        if (n < 0) {
            zhengfuhao.text = "-";
        }
    }

    //返回的时候将动画和下面的九的位置回位一下
    public void ToBackAddButton() {
        // Does the same reset as BackEs case 3, and also restores both line scales to 1; the
        // keypads are left as they are.
        liangTiaopXianIni();
        ZuoQuKuaiIni();
        IniActive();
        Pos16GuiWei();
        ClearObj();
        print("退出到交互界面");
    }

    #endregion
    #region //方块运动区域

    //开始运行

    void ActiveAniStart() {
        kaiGuanAni = true;
        mokuaiCo = StartCoroutine(mokuaiani());
    }

    IEnumerator mokuaiani() {
        m.SetActive(true);
        // Only blocks that ChangeLineParent left active are recorded; for input 1 and 1, the list
        // holds only block 3.
        moveList.Clear();
        for (int i = 0; i < 4; i++) {
            if (fourKuai[i].gameObject.activeInHierarchy) {
                moveList.Add(i);
                Debug.Log("记录的是" + i);
            }
        }
        // Only m is shown for three seconds, then the lines are set and the blocks start moving.
        yield return new WaitForSeconds(3);
        CaculateliangTiaoxian();
        for (int i = 0; i < moveList.Count; i++) {
            // Instantiate copies the block together with the cells ChangeLineParent put inside it.
            // The clone is placed on top under LeftParent at the block's world position and scale,
            // and the original stays in place.
            fourins[moveList[i]] = Instantiate(fourKuai[moveList[i]].gameObject);
            fourins[moveList[i]].transform.parent = LeftParent;
            fourins[moveList[i]].transform.SetAsLastSibling();
            fourins[moveList[i]].transform.position = fourKuai[moveList[i]].transform.position;
            fourins[moveList[i]].transform.localScale = fourKuai[moveList[i]].transform.localScale;
            // Only the last clone's move reports completion, calling Fun1 on this object when its
            // two-second move ends.
            if (i == moveList.Count - 1) {
                iTween.MoveTo(fourins[moveList[i]], iTween.Hash("position", fourKuaiDesPos[moveList[i]].position, "easetype", iTween.EaseType.linear, "islocal", false, "time", 2, "oncomplete", "Fun1", "oncompletetarget", this.gameObject));
            } else {
                iTween.MoveTo(fourins[moveList[i]], iTween.Hash("position", fourKuaiDesPos[moveList[i]].position, "easetype", iTween.EaseType.linear, "islocal", false, "time", 2));
            }
            // A 2.2 s gap between starts lets each 2 s move finish before the next one begins.
            yield return new WaitForSeconds(2.2f);
        }
        // After the last move, the lines show at once and the formula two seconds later, then both
        // keypads are reset.
        lineYouBian.SetActive(true);
        yield return new WaitForSeconds(2);
        FinalGS.SetActive(true);

        twokeys[0].ReshInput(null);
        twokeys[1].ReshInput(null);
    }

    /// <summary>
    /// Only scales are reset; which line is active is left to CaculateliangTiaoxian on the next
    /// run.
    /// </summary>
    void liangTiaopXianIni() {
        liangTiaoXianShang.localScale = new Vector3(1, 1, 1);
        liangTiaoXianXia.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// NumOne 1 shows only the lower line at 95% height, NumOne 4 only the upper line at 95%, and 2
    /// or 3 the lower line at full height.
    /// </summary>
    void CaculateliangTiaoxian() {
        if (NumOne == 1) {
            liangTiaoXianXia.localScale = new Vector3(1, 0.95f, 1);
            liangTiaoXianShang.gameObject.SetActive(false);
            liangTiaoXianXia.gameObject.SetActive(true);
        } else if (NumOne == 4) {
            liangTiaoXianShang.localScale = new Vector3(1, 0.95f, 1);
            liangTiaoXianShang.gameObject.SetActive(true);
            liangTiaoXianXia.gameObject.SetActive(false);
        } else {
            liangTiaoXianXia.localScale = new Vector3(1, 1, 1);
            liangTiaoXianShang.gameObject.SetActive(false);
            liangTiaoXianXia.gameObject.SetActive(true);
        }
    }

    void Fun1() {
        StartCoroutine(stoph());
    }

    /// <summary>
    /// StopAllCoroutines ends every coroutine on this component, such as any blinking started by
    /// ImageAni, once this wait is over and mokuaiani has shown the final formula.
    /// </summary>
    IEnumerator stoph() {
        yield return new WaitForSeconds(2.2f);
        yield return mokuaiCo;
        IniStop();
        StopAllCoroutines();
    }
    //结束运动
    void IniStop() {
        // Re-enables every Image under each clone and its original, undoing a blink that was
        // stopped while an image was off. A block whose root has no Image is skipped entirely.
        for (int i = 0; i < moveList.Count; i++) {
            if (fourins[moveList[i]].GetComponent<Image>()) {
                if (fourins[moveList[i]].GetComponent<Image>()) {
                    for (int a = 0; a < fourins[moveList[i]].GetComponentsInChildren<Image>().Length; a++) {
                        fourins[moveList[i]].GetComponentsInChildren<Image>()[a].enabled = true;
                    }
                }
                if (fourKuai[moveList[i]].GetComponent<Image>()) {
                    for (int a = 0; a < fourKuai[moveList[i]].GetComponentsInChildren<Image>().Length; a++) {
                        fourKuai[moveList[i]].GetComponentsInChildren<Image>()[a].enabled = true;
                    }
                }

            }
        }
    }

    void ImageAni(Image m) {
        StartCoroutine(ChangColor(m));
    }

    IEnumerator ChangColor(Image m) {
        if (m) {
            // Runs fifty cycles of 0.1 s off and 1 s on, about 55 s in all, unless
            // StopAllCoroutines ends it first. If that happens during the off phase, the image
            // stays hidden until something re-enables it.
            for (int i = 0; i < 50; i++) {
                m.enabled = false;
                yield return new WaitForSeconds(0.1f);
                m.enabled = true;
                yield return new WaitForSeconds(1);
            }
        }
    }
    void ClearObj() {
        // Coroutines stop first so that mokuaiani cannot spawn clones after they are destroyed.
        // Destroyed slots keep their references, but Unity treats destroyed objects as false, so a
        // second call skips them.
        StopAllCoroutines();
        for (int i = 0; i < 4; i++) {
            if (fourins.Length > i) {
                if (fourins[i]) {
                    Destroy(fourins[i]);
                }
            }
            if (fourKuai[i].GetComponent<Image>()) {
                fourKuai[i].GetComponent<Image>().enabled = true;
            }
        }
    }

    void ChangeParent(Transform parent) {
        // ANiLine moves under the chosen cell, centred on it and placed behind the cell's other
        // children.
        ANiLine.transform.parent = parent;
        ANiLine.transform.localPosition = Vector3.zero;
        ANiLine.transform.SetAsFirstSibling();
    }

    void ChangeKuaiActive(bool i1, bool i2, bool i3, bool i4) {
        fourKuai[0].gameObject.SetActive(i1); fourKuai[1].gameObject.SetActive(i2); fourKuai[2].gameObject.SetActive(i3); fourKuai[3].gameObject.SetActive(i4);
    }

    /// <summary>
    /// Moves up to three half-open ranges [start, over) of cells under ToChange. The second and
    /// third ranges are skipped when their start is 0, so index 0 can only appear in the first.
    /// Example: 5,8,9,12,13,16 moves cells 5-7, 9-11 and 13-15.
    /// </summary>
    void ChangeParentRanage(Transform ToChange, int startIndex, int overIndex, int startIndex2 = 0, int overIndex2 = 0, int startIndex3 = 0, int overIndex3 = 0) {
        for (int i = startIndex; i < overIndex; i++) {
            sixteenNum[i].SetParent(ToChange);
        }
        if (startIndex2 != 0) {
            for (int i = startIndex2; i < overIndex2; i++) {
                sixteenNum[i].SetParent(ToChange);
            }
        }
        if (startIndex3 != 0) {
            for (int i = startIndex3; i < overIndex3; i++) {
                sixteenNum[i].SetParent(ToChange);
            }
        }
    }

    void ChangeKuaiScale(Transform po, float x, float y, float z) {
        po.localScale = new Vector3(x, y, z);
    }

    /// <summary>
    /// Blocks 0-3 take the cells above-left, above-right, below-left and below-right of the chosen
    /// cell's row and column. Each is scaled to columns/4 by rows/4 and hidden when empty. Example:
    /// NumOne 2, NumTwo 3 selects cell 6; block 0 gets 0 and 1 at 0.5 by 0.25, block 1 gets 3,
    /// block 2 gets 8, 9, 12 and 13, and block 3 gets 11 and 15.
    /// </summary>
    void ChangeLineParent() {
        // Cells not listed in the chosen case keep their current parent, so cells moved on an
        // earlier run must first be returned with Pos16GuiWei.
        if (NumOne == 1) {
            if (NumTwo == 1) {
                ChangeParent(sixteenNum[0]);
                ChangeKuaiActive(false, false, false, true);
                ChangeKuaiScale(fourKuai[3], 0.75f, 0.75f, 1);
                ChangeParentRanage(fourKuai[3], 5, 8, 9, 12, 13, 16);
            } else if (NumTwo == 2) {
                ChangeParent(sixteenNum[1]);
                ChangeKuaiActive(false, false, true, true);
                ChangeKuaiScale(fourKuai[2], 0.25f, 0.75f, 1); ChangeKuaiScale(fourKuai[3], 0.5f, 0.75f, 1);
                ChangeParentRanage(fourKuai[2], 4, 5, 8, 9, 12, 13);
                ChangeParentRanage(fourKuai[3], 6, 8, 10, 12, 14, 16);
            } else if (NumTwo == 3) {
                ChangeParent(sixteenNum[2]);
                ChangeKuaiActive(false, false, true, true);
                ChangeKuaiScale(fourKuai[2], 0.5f, 0.75f, 1); ChangeKuaiScale(fourKuai[3], 0.25f, 0.75f, 1);
                ChangeParentRanage(fourKuai[2], 4, 6, 8, 10, 12, 14);
                ChangeParentRanage(fourKuai[3], 7, 8, 11, 12, 15, 16);
            } else if (NumTwo == 4) {
                ChangeParent(sixteenNum[3]);
                ChangeKuaiActive(false, false, true, false);
                ChangeKuaiScale(fourKuai[2], 0.75f, 0.75f, 1);
                ChangeParentRanage(fourKuai[2], 4, 7, 8, 11, 12, 15);
            }
        } else if (NumOne == 2) {
            if (NumTwo == 1) {
                ChangeParent(sixteenNum[4]);
                ChangeKuaiActive(false, true, false, true);
                ChangeKuaiScale(fourKuai[1], 0.75f, 0.25f, 1); ChangeKuaiScale(fourKuai[3], 0.75f, 0.5f, 1);
                ChangeParentRanage(fourKuai[1], 1, 4, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[3], 9, 12, 13, 16, 0, 0);
            } else if (NumTwo == 2) {
                ChangeParent(sixteenNum[5]);
                ChangeKuaiActive(true, true, true, true);
                ChangeKuaiScale(fourKuai[0], 0.25f, 0.25f, 1);
                ChangeKuaiScale(fourKuai[1], 0.5f, 0.25f, 1); ChangeKuaiScale(fourKuai[2], 0.25f, 0.5f, 1); ChangeKuaiScale(fourKuai[3], 0.5f, 0.5f, 1);
                ChangeParentRanage(fourKuai[0], 0, 1, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[1], 2, 4, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[2], 8, 9, 12, 13, 0, 0);
                ChangeParentRanage(fourKuai[3], 10, 12, 14, 16, 0, 0);
            } else if (NumTwo == 3) {
                ChangeParent(sixteenNum[6]);
                ChangeKuaiActive(true, true, true, true);
                ChangeKuaiScale(fourKuai[0], 0.5f, 0.25f, 1);
                ChangeKuaiScale(fourKuai[1], 0.25f, 0.25f, 1); ChangeKuaiScale(fourKuai[2], 0.5f, 0.5f, 1); ChangeKuaiScale(fourKuai[3], 0.25f, 0.5f, 1);
                ChangeParentRanage(fourKuai[0], 0, 2, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[1], 3, 4, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[2], 8, 10, 12, 14, 0, 0);
                ChangeParentRanage(fourKuai[3], 11, 12, 15, 16, 0, 0);
            } else if (NumTwo == 4) {
                ChangeParent(sixteenNum[7]);
                ChangeKuaiActive(true, false, true, false);
                ChangeKuaiScale(fourKuai[0], 0.75f, 0.25f, 1); ChangeKuaiScale(fourKuai[2], 0.75f, 0.5f, 1);
                ChangeParentRanage(fourKuai[0], 0, 3, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[2], 8, 11, 12, 15, 0, 0);
            }
        } else if (NumOne == 3) {
            if (NumTwo == 1) {
                ChangeParent(sixteenNum[8]);
                ChangeKuaiActive(false, true, false, true);
                ChangeKuaiScale(fourKuai[1], 0.75f, 0.5f, 1); ChangeKuaiScale(fourKuai[3], 0.75f, 0.25f, 1);
                ChangeParentRanage(fourKuai[1], 1, 4, 5, 8, 0, 0);
                ChangeParentRanage(fourKuai[3], 13, 16, 0, 0, 0, 0);
            } else if (NumTwo == 2) {
                ChangeParent(sixteenNum[9]);
                ChangeKuaiActive(true, true, true, true);
                ChangeKuaiScale(fourKuai[0], 0.25f, 0.5f, 1);
                ChangeKuaiScale(fourKuai[1], 0.5f, 0.5f, 1); ChangeKuaiScale(fourKuai[2], 0.25f, 0.25f, 1); ChangeKuaiScale(fourKuai[3], 0.5f, 0.25f, 1);
                ChangeParentRanage(fourKuai[0], 0, 1, 4, 5, 0, 0);
                ChangeParentRanage(fourKuai[1], 2, 4, 6, 8, 0, 0);
                ChangeParentRanage(fourKuai[2], 12, 13, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[3], 14, 16, 0, 0, 0, 0);
            } else if (NumTwo == 3) {
                ChangeParent(sixteenNum[10]);
                ChangeKuaiActive(true, true, true, true);
                ChangeKuaiScale(fourKuai[0], 0.5f, 0.5f, 1);
                ChangeKuaiScale(fourKuai[1], 0.25f, 0.5f, 1); ChangeKuaiScale(fourKuai[2], 0.5f, 0.25f, 1); ChangeKuaiScale(fourKuai[3], 0.25f, 0.25f, 1);
                ChangeParentRanage(fourKuai[0], 0, 2, 4, 6, 0, 0);
                ChangeParentRanage(fourKuai[1], 3, 4, 7, 8, 0, 0);
                ChangeParentRanage(fourKuai[2], 12, 14, 0, 0, 0, 0);
                ChangeParentRanage(fourKuai[3], 15, 16, 0, 0, 0, 0);
            } else if (NumTwo == 4) {
                ChangeParent(sixteenNum[11]);
                ChangeKuaiActive(true, false, true, false);
                ChangeKuaiScale(fourKuai[0], 0.75f, 0.5f, 1); ChangeKuaiScale(fourKuai[2], 0.75f, 0.25f, 1);
                ChangeParentRanage(fourKuai[0], 0, 3, 4, 7, 0, 0);
                ChangeParentRanage(fourKuai[2], 12, 15, 0, 0, 0, 0);
            }
        } else if (NumOne == 4) {
            if (NumTwo == 1) {
                ChangeParent(sixteenNum[12]);
                ChangeKuaiActive(false, true, false, false);
                ChangeKuaiScale(fourKuai[1], 0.75f, 0.75f, 1);
                ChangeParentRanage(fourKuai[1], 1, 4, 5, 8, 9, 12);
            } else if (NumTwo == 2) {
                ChangeParent(sixteenNum[13]);
                ChangeKuaiActive(true, true, false, false);
                ChangeKuaiScale(fourKuai[0], 0.25f, 0.75f, 1); ChangeKuaiScale(fourKuai[1], 0.5f, 0.75f, 1);
                ChangeParentRanage(fourKuai[0], 0, 1, 4, 5, 8, 9);
                ChangeParentRanage(fourKuai[1], 2, 4, 6, 8, 10, 12);
            } else if (NumTwo == 3) {
                ChangeParent(sixteenNum[14]);
                ChangeKuaiActive(true, true, false, false);
                ChangeKuaiScale(fourKuai[0], 0.5f, 0.75f, 1); ChangeKuaiScale(fourKuai[1], 0.25f, 0.75f, 1);
                ChangeParentRanage(fourKuai[0], 0, 2, 4, 6, 8, 10);
                ChangeParentRanage(fourKuai[1], 3, 4, 7, 8, 11, 12);
            } else if (NumTwo == 4) {
                ChangeParent(sixteenNum[15]);
                ChangeKuaiActive(true, false, false, false);
                ChangeKuaiScale(fourKuai[0], 0.75f, 0.75f, 1);
                ChangeParentRanage(fourKuai[0], 0, 3, 4, 7, 8, 11);
            }
        }
    }
    IEnumerator OpenError() {
        // Shows the error hint for 1.5 s of scaled time.
        PanelHintError.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        PanelHintError.SetActive(false);
    }

    /// <summary>
    /// Counts how many entries from num[0] to num[index] are strictly greater than num[index];
    /// index must lie within num. Example: num {3, 1, 2} with index 2 gives 1, since only 3 is
    /// greater. An empty array returns 0.
    /// </summary>
    public int CompareTo(int index, float[] num) {
        int changeCount = 0;
        if (num.Length > 0) {
            for (int i = index; i > -1; i--) {
                if (num[index].CompareTo(num[i]) == -1) {
                    changeCount++;
                }
            }
            return changeCount;
        } else
            return 0;
    }

    /// <summary>
    /// Returns 0 when conversion fails, so a failed parse and a real 0 look the same to the caller.
    /// </summary>
    float Tofloat(string num) {
        try {
            float numInFloat = System.Convert.ToSingle(num);
            return numInFloat;
        } catch (System.Exception) {
            return 0;
        }
    }
    /// <summary>
    /// Converts through float and casts, which truncates toward zero: 3.9 gives 3 and -0.5 gives 0.
    /// Failures also give 0.
    /// </summary>
    int ToInt(string num) {
        try {
            int numInFloat = (int)System.Convert.ToSingle(num);
            return numInFloat;
        } catch (System.Exception) {
            return 0;
        }
    }
    #endregion
}
