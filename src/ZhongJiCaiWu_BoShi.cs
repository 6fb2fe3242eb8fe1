/*
 * Shows one stored question and its answer for whichever scene is loaded, with sound, on an object
 * called "HeiBan/Text". Start records the scene name and runs InitData, which fills the shared
 * static table m_AllData once per run. InitData then waits one second and calls ShowText, which
 * plays the Q sound and reveals the scene's question. When that finishes, the answer button is
 * switched on. The click handler registered by ShowAns hides the button, swaps the Q sound for the
 * A sound and reveals the answer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZhongJiCaiWu_BoShi : MonoBehaviour
{

    /// <summary>
    /// Holds the loaded scene's name, which is used as the lookup key into m_AllData. Both ShowText
    /// and the button handler index with it, so it has to be set in Start before either of them
    /// runs.
    /// </summary>
    string m_CourseName = string.Empty;
    /// <summary>
    /// Shared by every instance and kept across scene loads because it is static. It maps a scene
    /// name to that scene's question/answer dictionary. The same dictionary objects as the static
    /// AssZhongCai_* fields are stored in it, so it holds references to them rather than copies.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> m_AllData = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// This has to be assigned in the Inspector. It is switched on only by the completion callback
    /// in ShowText and switched off again by its own click handler.
    /// </summary>
    public GameObject m_AnsBtn;
    /// <summary>
    /// Static, so the table is built by the first instance only. Later scene loads skip the Clear
    /// and Add calls. Without this flag a second load would call Add with keys already present,
    /// which throws ArgumentException.
    /// </summary>
    static bool InitDataOnce = false;

    void Start()
    {
        // Application.loadedLevelName is the older Unity API for the active scene's name. It must
        // match one of the keys added in InitData exactly, or the m_AllData[m_CourseName] lookups
        // later throw KeyNotFoundException.
        m_CourseName = Application.loadedLevelName;
        Debug.Log(m_CourseName);
        // StartCoroutine runs InitData at once up to its first yield. So the table is already
        // filled when this returns, and the one-second wait before ShowText starts only after
        // that.
        StartCoroutine(InitData());
        // This only registers the click handler and shows nothing yet. It is called after InitData
        // has started, but the handler reads m_AllData only when the button is clicked.
        ShowAns();

    }

    /// <summary>
    /// Unity sends this on a focus change. Because no bool parameter is declared, the method cannot
    /// tell a gain from a loss, so both the Q and A sounds are stopped either way. GameObject.Find
    /// with a slash resolves a hierarchy path.
    /// </summary>
    void OnApplicationFocus()
    {
        SoundHelper.StopSound(GameObject.Find("SondManager/Q"));
        SoundHelper.StopSound(GameObject.Find("SondManager/A"));
    }

    /// <summary>
    /// The question step runs in this order: start the Q sound, wait through
    /// IEnumeratorHelper.WaitForDoSomeThing with 0.5f, then hand the text built from the scene's
    /// keys to TextHelper.ShowTextOneByOne. That final callback is what makes the answer button
    /// appear, so the answer cannot be requested through the button before the question has
    /// finished showing.
    /// </summary>
    void ShowText()
    {
        SoundHelper.PlaySound(GameObject.Find("SondManager/Q"));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
             {
                 // DictionaryHelper.GetKey reads the question side of the scene's dictionary.
                 // TextHelper.Tab reformats it with the argument 2. The literals 0.23f and 22 are
                 // passed through to ShowTextOneByOne unchanged and are mirrored in the answer
                 // call so both texts display the same way.
                 StartCoroutine(TextHelper.ShowTextOneByOne(TextHelper.Tab(DictionaryHelper.GetKey(m_AllData[m_CourseName]),2), 0.23f, GameObject.Find("HeiBan/Text").gameObject, 22, () =>
                  {
                      // This runs only when ShowTextOneByOne calls it back at the end of the
                      // question, so it is the single place that reveals the answer button.
                      m_AnsBtn.gameObject.SetActive(true);
                  }));
             }));
    }

    /// <summary>
    /// Wraps the answer step in a handler bound to m_AnsBtn through BtnHelper.ObjDo, so the step
    /// happens on demand rather than on a timer. The steps reuse the question's pattern, a sound,
    /// the 0.5f wait, then the gradual text, but with the A sound and GetValues.
    /// </summary>
    void ShowAns()
    {
        BtnHelper.ObjDo(m_AnsBtn, () =>
             {
                 // Hiding the button first means the answer sequence is not started again while it
                 // is still playing.
                 m_AnsBtn.gameObject.SetActive(false);
                 // The Q sound is stopped before the A sound starts, so the two clips do not
                 // overlap if the question audio is still running.
                 SoundHelper.StopSound(GameObject.Find("SondManager/Q"));
                 SoundHelper.PlaySound(GameObject.Find("SondManager/A"));
                 StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, () =>
                     {
                         // The same "HeiBan/Text" object, Tab width and literals are used as for
                         // the question, so the answer is written over the same place. No
                         // completion callback is passed, so nothing happens after the answer has
                         // been shown.
                         StartCoroutine(TextHelper.ShowTextOneByOne(TextHelper.Tab(DictionaryHelper.GetValues(m_AllData[m_CourseName]), 2), 0.23f, GameObject.Find("HeiBan/Text").gameObject, 22));
                     }));
             });
    }

    /// <summary>
    /// Builds the scene-to-content table and then starts the question step. Example: on the first
    /// run with the scene "ar_caijing_xiaoboshi_p2_v1_2017_8_15", the flag is false. The table is
    /// cleared and filled, the coroutine waits one second, and ShowText then reads AssZhongCai_P2.
    /// On a reload, the flag is already true, so the code goes straight to the wait.
    /// </summary>
    IEnumerator InitData()
    {
        if (!InitDataOnce)
        {
            InitDataOnce = true;
            // Clearing before adding keeps the table to exactly the entries below, even if other
            // code has put anything into the public static dictionary beforehand.
            m_AllData.Clear();
            // Each key must be unique, or Add throws. Each value is one of the static per-page
            // dictionaries declared below. Those are already set when this runs, because static
            // field initializers finish before a type is first used.
            m_AllData.Add("ar_caijing_xiaoboshi_p2_v1_2017_8_15", AssZhongCai_P2);
            m_AllData.Add("ar_caijing_xiaoboshi_p4_v1_2017_8_15", AssZhongCai_P4);
            m_AllData.Add("ar_caijing_xiaoboshi_p5_v1_2017_8_15", AssZhongCai_P5);
            m_AllData.Add("ar_caijing_xiaoboshi_p15_v1_2017_8_15", AssZhongCai_P15);
            m_AllData.Add("ar_caijing_xiaoboshi_p16_v1_2017_8_15", AssZhongCai_P16);
            m_AllData.Add("ar_caijing_xiaoboshi_p23_v1_2017_8_15", AssZhongCai_P23);
            m_AllData.Add("ar_caijing_xiaoboshi_p31_v1_2017_8_15", AssZhongCai_P31);
            m_AllData.Add("ar_caijing_xiaoboshi_p35_v1_2017_8_15", AssZhongCai_P35);
            m_AllData.Add("ar_caijing_xiaoboshi_p47_v1_2017_8_15", AssZhongCai_P47);
            m_AllData.Add("ar_caijing_xiaoboshi_p49_v1_2017_8_15", AssZhongCai_P49);
            m_AllData.Add("ar_caijing_xiaoboshi_p53_v1_2017_8_15", AssZhongCai_P53);
            m_AllData.Add("ar_caijing_xiaoboshi_p60_v1_2017_8_15", AssZhongCai_P60);
            m_AllData.Add("ar_caijing_xiaoboshi_p63_v1_2017_8_15", AssZhongCai_P63);
            m_AllData.Add("ar_caijing_xiaoboshi_p70_v1_2017_8_15", AssZhongCai_P70);
            m_AllData.Add("ar_caijing_xiaoboshi_p94_v1_2017_8_15", AssZhongCai_P94);
            m_AllData.Add("ar_caijing_xiaoboshi_p106_v1_2017_8_15", AssZhongCai_P106);
            m_AllData.Add("ar_caijing_xiaoboshi_p109_v1_2017_8_15", AssZhongCai_P109);
            m_AllData.Add("ar_caijing_xiaoboshi_p113_v1_2017_8_15", AssZhongCai_P113);
            m_AllData.Add("ar_caijing_xiaoboshi_p119_v1_2017_8_15", AssZhongCai_P119);
            m_AllData.Add("ar_caijing_xiaoboshi_p130_v1_2017_8_15", AssZhongCai_P130);
            m_AllData.Add("ar_caijing_xiaoboshi_p144_v1_2017_8_15", AssZhongCai_P144);
            // Two scenes are listed for p148, told apart by the _1 and _2 suffixes. Each suffix
            // points to its own dictionary.
            m_AllData.Add("ar_caijing_xiaoboshi_p148_1_v1_2017_8_15", AssZhongCai_P148_1);
            m_AllData.Add("ar_caijing_xiaoboshi_p148_2_v1_2017_8_15", AssZhongCai_P148_2);
            m_AllData.Add("ar_caijing_xiaoboshi_p158_v1_2017_8_15", AssZhongCai_P158);
            m_AllData.Add("ar_caijing_xiaoboshi_p168_v1_2017_8_15", AssZhongCai_P168);
            m_AllData.Add("ar_caijing_xiaoboshi_p171_v1_2017_8_15", AssZhongCai_P171);
            m_AllData.Add("ar_caijing_xiaoboshi_p184_v1_2017_8_15", AssZhongCai_P184);
            m_AllData.Add("ar_caijing_xiaoboshi_p186_v1_2017_8_15", AssZhongCai_P186);
            m_AllData.Add("ar_caijing_xiaoboshi_p201_v1_2017_8_15", AssZhongCai_P201);
            m_AllData.Add("ar_caijing_xiaoboshi_p203_v1_2017_8_15", AssZhongCai_P203);
            m_AllData.Add("ar_caijing_xiaoboshi_p209_v1_2017_8_15", AssZhongCai_P209);
            m_AllData.Add("ar_caijing_xiaoboshi_p211_v1_2017_8_15", AssZhongCai_P211);
            m_AllData.Add("ar_caijing_xiaoboshi_p214_v1_2017_8_15", AssZhongCai_P214);
            m_AllData.Add("ar_caijing_xiaoboshi_p229_v1_2017_8_15", AssZhongCai_P229);
            m_AllData.Add("ar_caijing_xiaoboshi_p240_v1_2017_8_15", AssZhongCai_P240);
            m_AllData.Add("ar_caijing_xiaoboshi_p256_v1_2017_8_15", AssZhongCai_P256);
            m_AllData.Add("ar_caijing_xiaoboshi_p259_v1_2017_8_15", AssZhongCai_P259);
            m_AllData.Add("ar_caijing_xiaoboshi_p263_v1_2017_8_15", AssZhongCai_P263);
            m_AllData.Add("ar_caijing_xiaoboshi_p272_v1_2017_8_15", AssZhongCai_P272);
            m_AllData.Add("ar_caijing_xiaoboshi_p281_v1_2017_8_15", AssZhongCai_P281);
            m_AllData.Add("ar_caijing_xiaoboshi_p291_v1_2017_8_15", AssZhongCai_P291);
            // p320 likewise has two entries with _1 and _2 suffixes, each mapped to its own
            // dictionary.
            m_AllData.Add("ar_caijing_xiaoboshi_p320_1_v1_2017_8_15", AssZhongCai_P320_1);
            m_AllData.Add("ar_caijing_xiaoboshi_p320_2_v1_2017_8_15", AssZhongCai_P320_2);
            m_AllData.Add("ar_caijing_xiaoboshi_p324_v1_2017_8_15", AssZhongCai_P324);
            m_AllData.Add("ar_caijing_xiaoboshi_p333_v1_2017_8_15", AssZhongCai_P333);
            m_AllData.Add("ar_caijing_xiaoboshi_p336_v1_2017_8_15", AssZhongCai_P336);
            m_AllData.Add("ar_caijing_xiaoboshi_p358_v1_2017_8_15", AssZhongCai_P358);
            m_AllData.Add("ar_caijing_xiaoboshi_p373_v1_2017_8_15", AssZhongCai_P373);
            m_AllData.Add("ar_caijing_xiaoboshi_p379_v1_2017_8_15", AssZhongCai_P379);
            m_AllData.Add("ar_caijing_xiaoboshi_p387_v1_2017_8_15", AssZhongCai_P387);
            m_AllData.Add("ar_caijing_xiaoboshi_p466_v1_2017_8_15", AssZhongCai_P466);
            m_AllData.Add("ar_caijing_xiaoboshi_p467_v1_2017_8_15", AssZhongCai_P467);
            m_AllData.Add("ar_caijing_xiaoboshi_p475_v1_2017_8_15", AssZhongCai_P475);
            m_AllData.Add("ar_caijing_xiaoboshi_p479_v1_2017_8_15", AssZhongCai_P479);
            m_AllData.Add("ar_caijing_xiaoboshi_p483_v1_2017_8_15", AssZhongCai_P483);
            Debug.Log("中级财务会计添加数据成功");
        }
        // The wait gives a one-second pause after loading before the question sound and text
        // start. It runs whether or not the table was filled on this call.
        yield return new WaitForSeconds(1f);
        ShowText();
    }

    /// <summary>
    /// Each per-page dictionary shown here holds a single entry, with the question text as its key
    /// and the answer text as its value. GetKey therefore supplies the question and GetValues the
    /// answer for the matching scene.
    /// </summary>
    public static Dictionary<string, string> AssZhongCai_P2 = new Dictionary<string, string>
    {
        {"受托责任观与决策有用观的关注点有何不同？","受托责任观与决策有用观关注点主要不同点是：受托责任观强调会计信息的可靠性，主要关注会计信息是否真实可靠；而决策有用观强调会计信息的相关性，主要关注企业提供的会计信息是否对会计信息使用者决策有用。"},
    };

    public static Dictionary<string, string> AssZhongCai_P4 = new Dictionary<string, string>
    {
        {"资产与财产有何不同？","资产是企业过去的交易或事项形成的、由企业拥有或者控制的、预期会给企业带来经济利益的资源。资产既包括企业拥有的（拥有所有权）也包括企业能够控制的（不拥有所有权）经济资源；而财产是指拥有的金钱、物资、房屋、土地等物质财富：国家财产、私人财产，具有金钱价值、并受到法律保护的权利的总称。财产不包括企业能够控制的物资、房屋等。"},
    };

    public static Dictionary<string, string> AssZhongCai_P5 = new Dictionary<string, string>
    {
        {"潜在义务能否确认为一项负债？","根据负债的定义可以看出，负债是指企业过去的交易或事项形成的、预期会导致经济利益流出企业的现时义务。企业要确认一项负债必须是企业承担的现时义务，潜在义务不能确认为一项负债。"},
    };

    public static Dictionary<string, string> AssZhongCai_P15 = new Dictionary<string, string>
    {
        {"何为实质？何为形式？两者如果不一致，会计应如何处理？","这里的“实质”是指经济实质，“形式”是指法律形式。企业发生的交易或事项如果经济实质与其法律形式存在不一致的情形，则按照企业会计准则实质重于形式的要求，应按照其经济实质进行会计处理，如承租人对融资租入的固定资产确认为一项资产。"},
    };

    public static Dictionary<string, string> AssZhongCai_P16 = new Dictionary<string, string>
    {
        {"企业为什么不能高估资产和收益？","因为企业高估资产、收益则会造成企业资产、利润虚增，也会使企业的偿债能力和盈利能力等虚高，从而其提供的会计信息会使会计信息使用者（投资者、银行、管理部门、税务等）产生错误的判断。所以，企业不得高估资产和收益，也不得低估负债或费用。"},
    };

    public static Dictionary<string, string> AssZhongCai_P23 = new Dictionary<string, string>
    {
        {"何为“白条顶库”？何为“公款私存”？何为“小金库”？","“白条顶库”是指以不符合财会手续规定的临时收据或借条，抵冲库存现金的行为。“公款私存”是指单位或个人将公款以个人名义转为储蓄存款的行为。“小金库”是指违反法律法规及其他有关规定，应列入而未列入符合规定的单位账簿的各项资金（含有价证券）及其形成的资产。"},
    };

    public static Dictionary<string, string> AssZhongCai_P31 = new Dictionary<string, string>
    {
        {"银行汇票、商业汇票、银行本票在使用范围上有何不同？","银行汇票适用于单位和个人异地各种款项的结算；商业汇票只有在银行开立存款账户的法人以及其他组织之间须具有真实的交易关系或债权债务关系才能使用。银行本票适用于单位或个人在同一票据交换区域各种款项的结算。"},
    };

    public static Dictionary<string, string> AssZhongCai_P35 = new Dictionary<string, string>
    {
        {"委托收款与托收承付在使用范围上有何不同？","委托收款适用于同城、异地销售商品或提供劳务款项的结算；而托收承付只适用于异地商品交易以及因商品交易而产生的劳务供应款项的结算。"},
    };

    public static Dictionary<string, string> AssZhongCai_P47 = new Dictionary<string, string>
    {
        {"银行承兑汇票与商业承兑汇票的会计处理为何不同？","因为银行承兑汇票属于不附追索权的票据，贴现时符合金融资产终止确认的条件；而商业承兑汇票属于附追索权的票据，贴现时不符合金融资产终止确认的条件。"},
    };

    public static Dictionary<string, string> AssZhongCai_P49 = new Dictionary<string, string>
    {
        {"现金折扣与商业折扣有何不同？其会计处理何不同？","现金折扣是在赊销的方式下债权人为鼓励债务人在规定的期限内付款，而向债务人提供的债务扣除；而商业折扣是企业为促进销售而在商品标价上给予的扣除。两者会计处理不同是因为商业折扣一般在交易发生时即已确定，所以企业在确定应收账款入账金额时应按扣除商业折扣以后的实际售价确定；而现金折扣在交易发生时并未发生，在未来收款时可能发生也可能不发生。"},
    };

    public static Dictionary<string, string> AssZhongCai_P53 = new Dictionary<string, string>
    {
        {"已核销的坏账又收回时，为什么不直接借记“银行存款”，贷记“坏账准备”？","因为这样做会使债务人发生坏账的信息一直保留在企业账上，这不利于企业对债务人信用的判断。"},
    };

    public static Dictionary<string, string> AssZhongCai_P60 = new Dictionary<string, string>
    {
        {"判断一项物品是否是企业的存货的依据是什么？","判断一项物品是否是企业的存货的依据是该项物品的法定所有权的归属。"},
    };

    public static Dictionary<string, string> AssZhongCai_P63 = new Dictionary<string, string>
    {
        {"一般纳税企业外购存货所支付的增值税是否一定不计入成本？","不是的。因为一般纳税企业外购存货时如果不能取得抵扣凭证，则支付的增值税应计入存货成本。"},
    };

    public static Dictionary<string, string> AssZhongCai_P70 = new Dictionary<string, string>
    {
        {"委托加工应税消费品、委托方支付的增值税和消费税在会计处理上有何不同？","委托方支付的增值税应根据存货的用途和是否取得抵扣凭证判断是否作为进项税额处理；而支付的消费税应根据收回存货的用途分别用于销售和用于继续生产应税消费品的不同情况处理。"},
    };

    public static Dictionary<string, string> AssZhongCai_P94 = new Dictionary<string, string>
    {
        {"企业发生的存货盘亏，在哪些情况下可以计入管理费用？","企业发生的存货盘亏在以下几种情况下可以计入管理费用：定额内损耗、收发差错（或计量不准）和管理不善等。"},
    };

    public static Dictionary<string, string> AssZhongCai_P106 = new Dictionary<string, string>
    {
        {"为什么金融资产分类后不得随意变更？","因为不同类金融资产的初始计量、后续计量不同、会计处理也不同，如果允许企业随意变更，则企业就可以通过随意变更分类操纵财务报表。"},
    };

    public static Dictionary<string, string> AssZhongCai_P109 = new Dictionary<string, string>
    {
        {"将公允价值变动损益转至投资收益对企业的利润总额有无影响？为什么要结转？","将公允价值变动损益转至投资收益对企业的利润总额没有影响。因为公允价值变动损益是浮动盈亏，是没有真正实现的损益，但当企业将金融资产出售时该损益已得以实现，因此应将其转至投资收益。"},
    };

    public static Dictionary<string, string> AssZhongCai_P113 = new Dictionary<string, string>
    {
        {"持有至到期投资的初始计量与交易性金融资产有何不同？","持有至到期投资按公允价值和相关费用之和进行初始计量；交易性金融资产按公允价值进行初始计量。两者的主要不同点是对交易费用的处理不同。"},
    };

    public static Dictionary<string, string> AssZhongCai_P119 = new Dictionary<string, string>
    {
        {"可供出售金融资产与交易性金融资产在初始计量和后续计量上有何相同点和不同点？","相同点是两者都要按公允价值进行后续计量；不同点一是可供出售金融资产按公允价值和相关费用这和（即按成本）进行初始计量，而交易性金融资产按公允价值进行初始计量；二是对公允价值变动的差额处理不同，可供出售金融资产的公允价值变动计入其他综合收益，交易性金融资产的公允价值变动计入当期损益。"},
    };

    public static Dictionary<string, string> AssZhongCai_P130 = new Dictionary<string, string>
    {
        {"已确认减值损失的可供出售金融资产价值恢复时的处理与持有至到期投资有何不同？","已确认减值损失的可供出售金融资产价值恢复时应区分债券投资还是股票投资，其中债券投资可通过损益转回，股票投资只能通过权益转回；已确认减值损失的持有至到期投资恢复时全部通过损益转回。"},
    };

    public static Dictionary<string, string> AssZhongCai_P144 = new Dictionary<string, string>
    {
        {"不形成控股合并的长期股权投资与非同一控制下控股合并形成的长期股权投资，其初投资成本的确定有何不同？","主要是对相关费用的处理不同。不形成控股合并的长期股权投资发生的相关费用应计入初始投资成本；而非同一控制下控股合并形成的长期股权投资所发生的相关直接费用应计入当期损益（管理费用）。"},
    };

    /// <summary>
    /// This entry and the next one belong to the two p148 scenes registered in InitData. Each holds
    /// its own single question, so the two scenes show different text.
    /// </summary>
    public static Dictionary<string, string> AssZhongCai_P148_1 = new Dictionary<string, string>
    {
        {"权益法与成本法最主要的不同点是什么？","权益法与成本法最主要的不同点是成本法长期股权投资的账面价值不随被投资单位所有者权益的变动而调整；而权益法下长期股权投资的账面价值要随被投资单位所有者权益的变动而调整。"},
    };

    public static Dictionary<string, string> AssZhongCai_P148_2 = new Dictionary<string, string>
    {
        {"权益法下确认投资收益与成本法下确认投资收益有何不同？","权益法下是按应享有被投资单位实现净损益的份额确认投资收益；而成本法下是按享有被投资单位宣告分派的现金股利的份额确认投资收益。"},
    };

    public static Dictionary<string, string> AssZhongCai_P158 = new Dictionary<string, string>
    {
        {"成本法转为权益法与权益法转为成本法的处理有何不同？","成本法转为权益法时要追溯调整（即采用追溯调整法），而权益法转为成本法无需追溯调整（即采用未来适用法）。"},
    };

    public static Dictionary<string, string> AssZhongCai_P168 = new Dictionary<string, string>
    {
        {"企业确认固定资产时是否要求其所有权必须是本企业的？为什么？","企业确认固定资产时其所有权可能属于本企业，也可能不属于本企业。因为资产可以是企业拥有的也可以是企业控制的，如融资租入的固定资产也可确认为企业的固定资产。"},
    };

    public static Dictionary<string, string> AssZhongCai_P171 = new Dictionary<string, string>
    {
        {"企业购入固定资产支付的增值税是否都可作为进项税额抵扣？为什么？","不一定。因为一般纳税企业购入用于非生产经营用的固定资产支付的增值税不能作为进项税额抵扣，应计入固定资产成本，小规模纳税企业购入固定资产的增值税也应计入固定资产成本。"},
    };

    public static Dictionary<string, string> AssZhongCai_P184 = new Dictionary<string, string>
    {
        {"企业选择不同的折旧方法会对企业的损益和财务状况产生怎样的影响？","企业选择不同的折旧方法会使企业在不同期间的折旧额不同，从而对企业的损益和资产产生影响。其中选择加速折旧法（双倍余额递减法和年数总和法）会造成企业在前期利润和资产相对减少，后期相对增加。"},
    };

    public static Dictionary<string, string> AssZhongCai_P186 = new Dictionary<string, string>
    {
        {"企业将应予资本化的后续支出费用化，或将应予费用化的支出资本化，其对企业的损益和财务状况产生怎样的影响？","企业将应予资本化的后续支出费用化会造成当期损益和资产减少，后期增加；将应予费用化的支出资本化会造成当期损益和资产增加，后期减少。"},
    };

    public static Dictionary<string, string> AssZhongCai_P201 = new Dictionary<string, string>
    {
        {"企业取得的土地使用权有哪几种用途？分别应如何确认？","企业取得的土地使用权有三种用途：建造自用的房屋建筑物、建造用于出租的房屋建筑物或直接出租（即投资性房地产）、建造用于出售的房地产（商品）。其中：建造用于自用的房屋建筑物，土地使用权的价值不计入固定资产成本，而是作为无形资产处理；建造用于出租的房屋建筑物或直接出租应将土地使用权的价值转入投资性房地产；建造用于出售的房地产，应将土地使用权的价值转入存货（商品房）的成本。"},
    };

    public static Dictionary<string, string> AssZhongCai_P203 = new Dictionary<string, string>
    {
        {"无形资产摊销与固定资产折旧的会计处理有何不同？","无形资产从达到预定用途的当用开始摊销，而固定资产的折旧应从达到预定可使用状态的次月开始计提。固定资产一般都应计提折旧，而使用寿命不确定的无形资产不需摊销。"},
    };

    public static Dictionary<string, string> AssZhongCai_P209 = new Dictionary<string, string>
    {
        {"企业转租赁的房地产为什么不能确认为投资性房地产？","企业转租赁的房地产不属于企业的资产，也不应确认为投资性房地产。"},
    };

    public static Dictionary<string, string> AssZhongCai_P211 = new Dictionary<string, string>
    {
        {"企业自行建造用于自用和用于出租的房屋的成本构成内容有何不同？","企业自行建造用于自用的房屋成本不包括土地使用权的价值，而企业自行建造用于出租的房屋（投资性房地产）成本包括土地使用权的价值。"},
    };

    public static Dictionary<string, string> AssZhongCai_P214 = new Dictionary<string, string>
    {
        {"企业对投资性房地产的后续计量能否在两种计量模式中任选一种？为什么？","不可以。因为企业只有在满足特定条件（投资性房地产的公允价值能够持续可靠取得）的情况下才可采用公允价值模式对投资性房地产进行后续计量。"},
    };

    public static Dictionary<string, string> AssZhongCai_P229 = new Dictionary<string, string>
    {
        {"企业为什么要确认资产减值损失？其对企业的损益和财务状况有何影响？","当资产的可收回金额低于账面价值时，表明资产发生了减值，企业应当确认资产减值损失，这样做可以防止企业资产虚增和利润虚增。企业确认资产减值损失会使企业当期利润减少，也使企业当期资产减少。"},
    };

    public static Dictionary<string, string> AssZhongCai_P240 = new Dictionary<string, string>
    {
        {"抵减分摊至资产组中商誉的账面价值具体应如何处理？","抵减分摊至资产组中商誉的账面价值的具体处理是先计提商誉减值准备。"},
    };

    public static Dictionary<string, string> AssZhongCai_P256 = new Dictionary<string, string>
    {
        {"企业确认应付账款时，对商业折扣和现金折扣的处理有何不同？","企业确认应付账款时如有商业折扣则应按扣除商业折扣后的金额确认；而对于现金折扣则按不扣除现金折扣的金额确认，现金折扣实际发生时计入当期损益（财务费用）。"},
    };

    public static Dictionary<string, string> AssZhongCai_P259 = new Dictionary<string, string>
    {
        {"某大学教师担任上市公司的独立董事，该教师是否属于职工薪酬中的职工？","属于。因为该教师属于企业正式任命的人员。"},
    };

    public static Dictionary<string, string> AssZhongCai_P263 = new Dictionary<string, string>
    {
        {"企业将自产的产品发放给职工作为福利，为什么要按公允价值确认收入？","因为企业将自产的产品发放给职工作为福利，应视为是企业将产品出售给职工，并按公允价值确认收入，这样才能真实反映企业的经营业绩。"},
    };

    public static Dictionary<string, string> AssZhongCai_P272 = new Dictionary<string, string>
    {
        {"辞退福利与离职后福利有何不同？","辞退福利是指企业在职工劳动合同到期之前解除与职工的劳动关系，或者为鼓励职工自愿接受裁减而给予职工的 补偿。而离职后福利是职工与企业签订的劳动合同到期或者职工达到了国家规定的退休年龄时，获得的离职后生活补偿金额。"},
    };

    public static Dictionary<string, string> AssZhongCai_P281 = new Dictionary<string, string>
    {
        {"消费税与增值税的计征和会计处理有何不同？","消费税是价内税而增值税是价外税。确认应交消费税时应计入当期损益（税金及附加）或有关资产成本；确认应交增值税是以销售商品等时确认的“销项税额”减去购买商品等时确认的“进项税额”来确定，其不影响企业的损益。"},
    };

    public static Dictionary<string, string> AssZhongCai_P291 = new Dictionary<string, string>
    {
        {"企业发行债券时如何确定发行价格？","从理论上讲，企业发行债券时应按该债券未来现金流量的现值来确定发行价格。实际工作中则应根据发行时的市场行情、市场利率、券面利率等因素综合考虑后确定。"},
    };

    /// <summary>
    /// This entry is paired with P320_2 under the two p320 scene keys. The two questions are about
    /// reclassification in opposite directions.
    /// </summary>
    public static Dictionary<string, string> AssZhongCai_P320_1 = new Dictionary<string, string>
    {
        {"其他权益工具重分类金融负债时，金融负债应按什么价值入账？","其他权益工具重分类金融负债时，金融负债应按其他权益工具的公允价值入账。"},
    };

    public static Dictionary<string, string> AssZhongCai_P320_2 = new Dictionary<string, string>
    {
        {"金融负债重分类为权益工具时，其他权益工具应按什么价值入账？","金融负债重分类为权益工具时，其他权益工具应按金融负债的账面价值入账。"},
    };

    public static Dictionary<string, string> AssZhongCai_P324 = new Dictionary<string, string>
    {
        {"企业在可供出售金融资产发生减值和终止确认时结转其他综合收益的会计处理有何不同？","企业在可供出售金融资产发生减值时结转其他综合收益是计入资产减值损失；可供出售金融资产终止确认时结转其他综合收益是计入投资收益。"},
    };

    public static Dictionary<string, string> AssZhongCai_P333 = new Dictionary<string, string>
    {
        {"收入与利得有何不同？如何区分？","收入是企业日常活动中形成的经济利益的总流入，而利得是企业非日常活动中形成的经济利益的流入。其区分主要看是日常活动中形成还是非日常活动形成。"},
    };

    public static Dictionary<string, string> AssZhongCai_P336 = new Dictionary<string, string>
    {
        {"如果成本不能可靠计量则就不应确认商品销售收入”这句话是否正确？为什么？","“如果成本不能可靠计量则就不应确认商品销售收入”这句话正确。因为根据收入费用配比的要求，成本不能可靠计量就无法确定销售成本，因而也就不应确认商品销售收入。"},
    };

    public static Dictionary<string, string> AssZhongCai_P358 = new Dictionary<string, string>
    {
        {"分包工程应如何进行会计处理？","应根据分包工程完工进度，将应支付的分包工程款作为发生的合同成本处理，但分包工程开工之前预付给分包单位的款项不能作为发生的合同成本。"},
    };

    public static Dictionary<string, string> AssZhongCai_P373 = new Dictionary<string, string>
    {
        {"企业在弥补亏损和提取盈余公积前能否分派现金股利？","不能。因为根据相关法规规定，企业当期实现的净利润，首先应当弥补以前年度的亏损，其次提取法定盈余公积，然后才能分派现金股利。"},
    };

    public static Dictionary<string, string> AssZhongCai_P379 = new Dictionary<string, string>
    {
        {"财务报表与财务报告是否是同一概念？为什么？","不是。财务报告是指企业对外提供的反映企业某一特定日期的财务状况和某一会计期间的经营成果、现金流量等会计信息的文件。财务报告包括财务报表和其他应当在财务报告中披露的相关信息和资料。财务报表是对企业财务状况、经营成果和现金流量的结构性表述。"},
    };

    public static Dictionary<string, string> AssZhongCai_P387 = new Dictionary<string, string>
    {
        {"划归为持有的资产为何作为流动资产列报？","划归持有待售的非流动资产（固定资产、无形资产、长期股权投资等）其性质已由长期持有变为准备随时出售，属于流动资产范畴，所以应作为流动资产列报。"},
    };

    public static Dictionary<string, string> AssZhongCai_P466 = new Dictionary<string, string>
    {
        {"企业变更固定资产折旧方法是否属于会计政策变更？为什么？","企业变更固定资产折旧方法不属于会计政策变更。因为计提固定资产折旧是一种会计估计，变更固定资产折旧方法、折旧年限等均属于会计估计变更。"},
    };

    public static Dictionary<string, string> AssZhongCai_P467 = new Dictionary<string, string>
    {
        {"会计政策变更是否一定会影响所得税？为什么？","会计政策变更不一定会影响所得税。因为只有会计政策变更形成或转回暂时性差异才会影响所得费用。"},
    };

    public static Dictionary<string, string> AssZhongCai_P475 = new Dictionary<string, string>
    {
        {"会计差错与舞弊是否是一会事？为什么？","会计差错与舞弊不是一个概念。会计差错是指在会计核算时，由于计量、确认、记录等方面出现的错误。而舞弊是指行为人以获取不正当利益为目的，有计划、有针对性和有目的地故意违背真实性原则，违反国家法律、法规、政策、制度，导致会计信息失真的行为。 二者的区别主要在于是否存在不正当利益的目的。"},
    };

    public static Dictionary<string, string> AssZhongCai_P479 = new Dictionary<string, string>
    {
        {"判断某一事项是调整事项还是非调整事项的关键点是什么？","判断某一事项是调整事项还是非调整事项的关键点是该事项在资产负债表日或之前是否已经存在。该事项在资产负债表日或之前已经存在，资产负债表日后发生的则属于调整事项。否则，属于非调整事项。"},
    };

    /// <summary>
    /// This is the last dictionary registered in InitData. Adding a new page needs both a
    /// dictionary field like this one and a matching Add call with the exact scene name. Without
    /// the Add call, that scene's lookup throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, string> AssZhongCai_P483 = new Dictionary<string, string>
    {
        {"资产负债表日后调整事项是否需要在附注中加以披露？为什么？","资产负债表日后调整事项不需要在附注中加以披露。因为资产负债表日后调整事项已经调整了报表相关项目的数字，除另有规定外，一般无需再在附注中披露。"},
    };
}
