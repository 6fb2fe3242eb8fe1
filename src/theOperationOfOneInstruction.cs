/*
 * Steps through a simulated instruction cycle in the UI. Two entered numbers are converted to
 * 16-digit binary strings, split into 8-digit halves, and moved through the displayed memory,
 * address, data, program counter, instruction and general registers. Confirm plays an Animator
 * state only when inputFieldCtr reports valid input. Each stage button (fetch instruction, decode,
 * fetch data, add) only plays an Animator state. The public methods fill the register displays and
 * enable the next stage's button, so a stage advances only when they are called from outside the
 * class. Retset returns everything to the initial state.
 */
using Develop;
using System;
using UnityEngine;
using UnityEngine.UI;

public class theOperationOfOneInstruction : MonoBehaviour
{


    private Text daima1;
    private Text daima2;
    private Text shuju1;
    private Text shuju2;
    private Text shuju3;
    private Text shuju4;
    private Text shujucunchuqi1;
    private Text shujucunchuqi2;
    private Text dizhicunchuqi1;
    private Text dizhicunchuqi2;
    private Text pc1;
    private Text pc2;
    private Text ir1;
    /// <summary>
    /// Note the mapping: shuju1 to shuju4 are bound to the objects named "shuju3" to "shuju6".
    /// </summary>
    private Text ir2;
    private Text ir3;
    private Text gr1;
    private Text gr2;
    private Text grxia1;
    private Text grxia2;

    public Text shuzi1;
    public Text shuzi2;
    public Text shuzi3;
    public Text shuzi4;
    public GameObject colorword;

    private Button mbutton_confirm;
    private Button mbutton_quzl;
    private Button mbutton_zhilym;
    private Button mbutton_qusj;
    private Button mbutton_jiafjs;
    private Button mbutton_reset;

    public Button input1;
    public Button input2;


    private Text inputone;
    private Text inputtwo;
    /// <summary>
    /// numone and numtwo hold the inputs as 16-digit binary strings. The half fields hold their
    /// first and last 8 digits.
    /// </summary>
    private string numone;
    private string numtwo;
    private Image anishujucunchuqi;
    private Image anidizhicunchuqi;

    /// <summary>
    /// isSure is set by confirm and cleared by back or reset. While it is true and input is
    /// invalid, Update shows the error panel.
    /// </summary>
    private bool isSure;

    /// <summary>
    /// This counter is always 0 or 1 and decides which data-fetch animation the next press plays.
    /// </summary>
    private int qushujuCounter;

    private string onehalffirst;
    private string onehalflast;
    private string twohalffirst;
    private string twohalflast;

    public Button fanhui;
    public GameObject cuowu;

    public Text myone;
    public Text mytwo;


    private Animator myAnimator;
    private Text shurushuzi1;
    private Text shurushuzi2;

    public GameObject irtex111;

    public Text newshuju1;
    public Text newshuju2;
    public Text newshuju3;
    public Text newshuju4;
    public Text newgr;
    public Text newgrxia;
    public Text GR1;
    public Text GR2;
    private bool CanGetTwice;

    public Text inputfield1;
    public Text inputfield2;
    public Text inputfield3;

    void Awake()
    {
        // References are gathered in Awake so they exist before Start initializes them and
        // attaches the listeners.
        getCompoment();
        myAnimator = GetComponent<Animator>();
        shurushuzi1 = TransformHelper.FindChild(transform, "shurushuzi1").GetComponentInChildren<Text>();
        shurushuzi2 = TransformHelper.FindChild(transform, "shurushuzi2").GetComponentInChildren<Text>();
    }

    void Start()
    {
        isSure = false;
        // initialize runs before the listeners are added, and each listener is attached only once,
        // here.
        initialize();
        buttonBack();
        buttonSure();

        buttonQuzhiling();
        buttonZhilingyima();
        buttonQushuju();
        buttonjiafajisuan();

    }

    void Update()
    {

        // Re-reads both inputs every frame, so numone and numtwo always follow the current text.
        getInputFiled();

    }

    private void getCompoment()
    {
        daima1 = TransformHelper.FindText(transform, "daima1");
        daima2 = TransformHelper.FindText(transform, "daima2");
        shuju1 = TransformHelper.FindText(transform, "shuju3");
        shuju2 = TransformHelper.FindText(transform, "shuju4");
        shuju3 = TransformHelper.FindText(transform, "shuju5");
        shuju4 = TransformHelper.FindText(transform, "shuju6");
        shujucunchuqi1 = TransformHelper.FindText(transform, "shujucunchuqi1");
        shujucunchuqi2 = TransformHelper.FindText(transform, "shujucunchuqi2");
        dizhicunchuqi1 = TransformHelper.FindText(transform, "dizhicunchuqi1");
        dizhicunchuqi2 = TransformHelper.FindText(transform, "dizhicunchuqi2");
        pc1 = TransformHelper.FindText(transform, "pc1");
        pc2 = TransformHelper.FindText(transform, "pc2");
        ir1 = TransformHelper.FindText(transform, "ir1");
        ir2 = TransformHelper.FindText(transform, "ir2");
        ir3 = TransformHelper.FindText(transform, "ir3");
        gr1 = TransformHelper.FindText(transform, "gr1");
        gr2 = TransformHelper.FindText(transform, "gr2");
        grxia1 = TransformHelper.FindText(transform, "grxia1");
        grxia2 = TransformHelper.FindText(transform, "grxia2");

        // Each Text is the first one found under Field1 or Field2, the same objects inputFieldCtr
        // reads.
        inputone = TransformHelper.FindChild(transform, "Field1").GetComponentInChildren<Text>();
        inputtwo = TransformHelper.FindChild(transform, "Field2").GetComponentInChildren<Text>();

        mbutton_quzl = TransformHelper.FindButton(transform, "Buttonqu");
        mbutton_zhilym = TransformHelper.FindButton(transform, "Buttonyi");
        mbutton_qusj = TransformHelper.FindButton(transform, "Buttonshu");
        mbutton_jiafjs = TransformHelper.FindButton(transform, "Buttonjia");
        mbutton_reset = TransformHelper.FindButton(transform, "Buttonchong");
        mbutton_confirm = TransformHelper.FindButton(transform, "Buttonsure");

        anishujucunchuqi = TransformHelper.FindImage(transform, "anishujucunchuqi");
        anidizhicunchuqi = TransformHelper.FindImage(transform, "anidizhicunchuqi");
    }

    private void initialize()
    {

        shuzi1.color = Color.white;
        shuzi2.color = Color.white;
        shuzi3.color = Color.white;
        // shuzi4 stays hidden until quzhilingbiansefuzhi shows it.
        shuzi4.gameObject.SetActive(false);
        shuzi4.color = Color.white;

        // Initial stage: only confirm and reset can be pressed.
        mbutton_confirm.interactable = true;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;

        cuowu.SetActive(false);




        // Fixed starting values. The same two daima strings are later written into the data
        // register by setShuJuCunChuQi1Value and setShuJuCunChuQi2Value, and the two pc strings
        // into the address register by SetDiZhiCunChuQiValue.
        daima1.text = "00011101";
        daima2.text = "00110110";
        shuju1.text = String.Empty;
        shuju2.text = String.Empty;
        shuju3.text = String.Empty;
        shuju4.text = String.Empty;
        shujucunchuqi1.text = String.Empty;
        shujucunchuqi2.text = String.Empty;
        dizhicunchuqi1.text = String.Empty;
        dizhicunchuqi2.text = String.Empty;
        pc1.text = "00000000";
        pc2.text = "00001010";
        ir1.text = String.Empty;
        ir2.text = String.Empty;
        ir3.text = String.Empty;
        gr1.text = String.Empty;
        gr2.text = String.Empty;
        grxia1.text = String.Empty;
        grxia2.text = String.Empty;
    }

    private void getInputFiled()
    {
        // The check repeats every frame. The panel is hidden again only by the back button or by
        // initialize.
        if (isSure && !inputFieldCtr.instance.mybool)
        {
            cuowu.SetActive(true);
        }
        try
        {
            if (inputone.text != String.Empty)
            {
                // Example: "5" becomes "101", padded to "0000000000000101", with halves "00000000"
                // and "00000101". A negative input gives 32 two's-complement digits, and only the
                // first 16 are used. If parsing fails, the catch skips the rest of the block, so
                // the second input is not updated that frame either.
                numone = (Convert.ToString(Convert.ToInt32(inputone.text), 2).ToString()).PadLeft(16, '0');
                onehalffirst = numone.Substring(0, 8);
                onehalflast = numone.Substring(8, 8);
            }
            if (inputtwo.text != String.Empty)
            {
                numtwo = (Convert.ToString(Convert.ToInt32(inputtwo.text), 2).ToString()).PadLeft(16, '0');
                twohalffirst = numtwo.Substring(0, 8);
                twohalflast = numtwo.Substring(8, 8);

            }

        }
        catch (Exception)
        {

        }

    }



    private void buttonBack()
    {
        fanhui.onClick.AddListener(() =>
        {
            isSure = false;
            cuowu.SetActive(false);
            // This writes the placeholder wording into the Texts that getInputFiled parses. Those
            // conversions then fail and are caught, so numone and numtwo keep their last values.
            inputone.text = " Enter text...";
            inputtwo.text = " Enter text...";
            myone.text = string.Empty;
            input1.interactable = true;
            input2.interactable = true;


        });
    }

    private void buttonSure()
    {
        mbutton_confirm.onClick.AddListener(() =>
        {
            // Locks both input buttons until back or reset unlocks them.
            input1.interactable = false;
            input2.interactable = false;

            isSure = true;
            shurushuzi1.text = numone;
            shurushuzi2.text = numtwo;

            // isSure is always true at this point, so the test depends only on mybool. If it is
            // false, nothing plays and Update shows the error panel on the next frame.
            if (isSure && inputFieldCtr.instance.mybool)
            {
                myAnimator.Play("querenAnimation");
            }
        });
    }
    public void StopAni()
    {
        // Returns the Animator to its "New State" state.
        myAnimator.Play("New State");
    }

    public void SetText1Value()
    {

        // The first number's high and low bytes go to the first two memory data cells;
        // SetText2Value does the same for the second number.
        shuju1.text = onehalffirst;
        shuju2.text = onehalflast;
    }
    public void SetText2Value()
    {
        shuju3.text = twohalffirst;
        shuju4.text = twohalflast;

    }


    /// <summary>
    /// Enables only the fetch-instruction button, plus reset.
    /// </summary>
    public void initquzhiling()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = true;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;

    }


    private void buttonQuzhiling()
    {
        mbutton_quzl.onClick.AddListener(() =>
        {
            myAnimator.Play("quzhilingAnimation");
        });

    }
    public void SetDiZhiCunChuQiValue()
    {
        dizhicunchuqi1.text = "00000000";
        dizhicunchuqi2.text = "00001010";


    }
    public void quzhilingbiansefuzhi()
    {
        shuzi4.gameObject.SetActive(true);

        // Highlights both labels in red; shuzi4 was hidden until now.
        shuzi1.text = "OxOOOA";
        shuzi4.text = "OxOOOA";
        shuzi1.color = Color.red;
        shuzi4.color = Color.red;

    }

    public void setShuJuCunChuQi1Value()
    {
        shujucunchuqi1.text = "00011101";

    }
    public void setShuJuCunChuQi2Value()
    {
        shujucunchuqi2.text = "00110110";
    }
    public void setIR1Value()
    {
        // The three parts are 4, 6 and 6 digits, 16 in total, each in its own colour.
        ir1.text = "0001";
        ir1.color = Color.red;
        ir2.text = "110100";
        ir2.color = Color.yellow;
        ir3.text = "110110";
        ir3.color = Color.green;

    }

    public void initZhiLingYiMa()
    {
        // Besides enabling only the decode button, this also reveals colorword.
        colorword.SetActive(true);
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = true;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;

    }


    private void buttonZhilingyima()
    {
        mbutton_zhilym.onClick.AddListener(() =>
        {
            myAnimator.Play("zhilingyimaAnimation");
        });

    }

    public void iniqushuju()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = true;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;
        // irtex111 stays visible until Retset hides it.
        irtex111.SetActive(true);

    }
    public void setCanGetTwiceTrue()
    {
        // Re-enables the fetch-data button and permits the second fetch press.
        CanGetTwice = true;
        mbutton_qusj.interactable = true;
    }


    private void buttonQushuju()
    {
        mbutton_qusj.onClick.AddListener(() =>
        {
            // Trace: at 0, a press plays the first fetch, disables the button and moves the
            // counter to 1. Once setCanGetTwiceTrue has run, a press at 1 plays the second fetch
            // and wraps the counter to 0. A press at 1 without CanGetTwice plays nothing but still
            // wraps the counter to 0.
            if (qushujuCounter == 0)
            {
                myAnimator.Play("qushuju1Animation");
                mbutton_qusj.interactable = false;
            }
            else if (qushujuCounter == 1 && CanGetTwice)
            {
                myAnimator.Play("qushuju2Animation");
                mbutton_qusj.interactable = false;
            }
            qushujuCounter++;
            qushujuCounter = qushujuCounter % 2;
        });

    }

    public void setshuju4()
    {
        // Copies all four memory data cells into the second set of displays.
        newshuju1.text = shuju1.text;
        newshuju2.text = shuju2.text;
        newshuju3.text = shuju3.text;
        newshuju4.text = shuju4.text;
    }

    public void setshujucunchuqiText12()
    {
        // This and setshujucunchuqiText2 move the first number's bytes through the data register,
        // and setgrtext then copies them into gr. The second number follows the same path through
        // setshujucunchuqiText3 and setshujucunchuqiText22 into grxia.
        shujucunchuqi1.text = shuju1.text;
    }

    public void setshujucunchuqiText2()
    {
        shujucunchuqi2.text = shuju2.text;
        shuzi2.color = Color.white;
    }

    public void setgrtext()
    {
        gr1.text = shujucunchuqi1.text;
        gr2.text = shujucunchuqi2.text;
    }

    public void setshujucunchuqiText3()
    {
        shujucunchuqi1.text = shuju3.text;
    }
    public void setshujucunchuqiText22()
    {
        shuzi3.color = Color.white;
        shujucunchuqi2.text = shuju4.text;
    }

    public void setgrxiatext()
    {
        grxia1.text = shujucunchuqi1.text;
        grxia2.text = shujucunchuqi2.text;
    }



    public void inijiafa()
    {
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = true;
        mbutton_reset.interactable = true;

    }
    private void buttonjiafajisuan()
    {
        mbutton_jiafjs.onClick.AddListener(() =>
        {
            // Disabled on press, so the addition animation plays only once per run.
            mbutton_jiafjs.interactable = false;
            myAnimator.Play("grxiaAnimation");
        });
    }
    public void mergeNum()
    {
        // The second operand's full 16 digits.
        newgrxia.text = numtwo;

    }
    public void mergegrNumFinal()
    {
        newgr.text = numone;
        // inireset leaves only reset enabled.
        inireset();
    }

    public void mergegrxiaNumFina2()
    {
        // This parses the input text again, with no catch. Example: 5 + 3 = 8 gives
        // "0000000000001000". With both inputs below 32768, the sum is at most 65534 and fits in
        // the 16 digits that final splits.
        newgr.text = (Convert.ToString(Convert.ToInt32(inputone.text) + Convert.ToInt32(inputtwo.text), 2).ToString()).PadLeft(16, '0');

    }

    public void final()
    {
        // Splits newgr into its high and low 8 digits, so newgr must hold at least 16 characters.
        GR1.text = newgr.text.Substring(0, 8);
        GR2.text = newgr.text.Substring(8, 8);
        inireset();
    }

    private void inireset()
    {
        // Final state: every stage button is locked and only reset remains.
        mbutton_confirm.interactable = false;
        mbutton_quzl.interactable = false;
        mbutton_zhilym.interactable = false;
        mbutton_qusj.interactable = false;
        mbutton_jiafjs.interactable = false;
        mbutton_reset.interactable = true;
    }


    public void setword40034()
    {
        shuzi4.text = "OxOO34";
    }

    public void setword40036()
    {
        shuzi4.text = "OxOO36";
    }

    /// <summary>
    /// Full restart: clears the result, returns the Animator to its idle state, starts the data
    /// fetch again at its first press and opens the inputs again.
    /// </summary>
    public void Retset()
    {
        qushujuCounter = 0;
        CanGetTwice = false;
        // Hides the panel that iniqushuju revealed.
        irtex111.SetActive(false);
        inputfield1.text = " Enter text...";
        inputfield2.text = " Enter text...";
        inputfield3.text = string.Empty;
        myAnimator.Play("New State");
        // initialize also hides the error panel and shuzi4, and restores the colours and button
        // states.
        initialize();
        isSure = false;
        input1.interactable = true;
        input2.interactable = true;

    }

    public void GetResult()
    {
        if (inputone.text != null && inputtwo.text != null)
        {
            // Shows the sum in decimal. For example, 5 and 3 give "8", while mergegrxiaNumFina2
            // shows the same sum as 16 binary digits.
            inputfield3.text = (Convert.ToInt32(inputone.text) + Convert.ToInt32(inputtwo.text)).ToString();
        }
    }

}
