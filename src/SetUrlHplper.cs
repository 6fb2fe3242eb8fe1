using UnityEngine;
using System.Collections;
using System;
/// <summary>
/// 设置连接的路劲
/// </summary>
public class SetUrlHplper : MonoBehaviour
{
    /// <summary>
    /// 修改路劲的助手
    /// </summary>
    static SetUrlHplper m_Instance;
        public static  SetUrlHplper Instance
        {
        get {
                // Created lazily: it finds or creates a GameManager parent and a SetUrlHplper
                // object, puts the object under the parent, and finds or adds this component on
                // it. An existing GameManager is reused as it is; only a newly created one is
                // marked here to survive scene loads.
                if (m_Instance==null)
                {
                    GameObject m_Parent = GameObject.Find("GameManager");
                    if (m_Parent == null)
                    {
                        m_Parent = new GameObject("GameManager");
                        DontDestroyOnLoad(m_Parent);
                    }
                    GameObject m_Obj = GameObject.Find("SetUrlHplper");
                    if (m_Obj == null)
                    {
                        m_Obj = new GameObject("SetUrlHplper");
                    } 
                    m_Obj.transform.parent = m_Parent.transform; 
                    m_Instance = m_Obj.GetComponent<SetUrlHplper>();
                    if (m_Instance == null)
                    {
                        m_Instance = m_Obj.AddComponent<SetUrlHplper>();
                }
               DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
            }
        }    

    public static string m_YuMing;

    static string m_Http = "https://";
    public static string m_SolteVelNet = string.Empty;
    public static string m_SolteVelBookPath = string.Empty;
    public static string m_SolteVelBookDataPath = string.Empty;

    /// <summary>
    /// 切换连接路劲
    /// </summary>
    /// <param name="m_RealPath"></param>
    public void  ChangePath(string  m_RealPath)
    {
        // States other than 0 and 1 leave m_YuMing as it was, possibly null.
        switch(SystemCtrl.GetTableState())
        {
            case (0):
                m_YuMing = "api.learning-platform.example";
                break;
            case(1):
                m_YuMing = "api.press-partner.example";
                break;
        }
        // For "2" and "3" the prefix is joined straight onto the domain with no separator; any
        // other value leaves all three paths unchanged.
        if (m_RealPath== "1")
        {
           
            m_SolteVelNet = m_YuMing + "/v2/Resource/resource_matchpic";
            m_SolteVelBookPath = m_YuMing + "/v2/Resource/book_resources_catalog";
            m_SolteVelBookDataPath = m_YuMing + "/v2/Resource/resources";
            Debug.Log(string.Format("已经切换到真实平台，使用数据为：{0}--{1}--{2}", m_SolteVelNet, m_SolteVelBookPath, m_SolteVelBookDataPath));


        }
        else if (m_RealPath == "2")
        {
            m_SolteVelNet = "test" + m_YuMing + "/v2/Resource/resource_matchpic";
            m_SolteVelBookPath = "test" + m_YuMing + "/v2/Resource/book_resources_catalog";
            m_SolteVelBookDataPath = "test" + m_YuMing + "/v2/Resource/resources";
            Debug.Log(string.Format("已经切换到测试平台，使用数据为：{0}--{1}--{2}", m_SolteVelNet, m_SolteVelBookPath, m_SolteVelBookDataPath));


        }
        else if (m_RealPath == "3")
        {
            m_SolteVelNet = "tf" + m_YuMing + "/v2/Resource/resource_matchpic";
            m_SolteVelBookPath = "tf" + m_YuMing + "/v2/Resource/book_resources_catalog";
            m_SolteVelBookDataPath = "tf" + m_YuMing + "/v2/Resource/resources";
            Debug.Log(string.Format("已经切换到外测平台，使用数据为：{0}--{1}--{2}", m_SolteVelNet, m_SolteVelBookPath, m_SolteVelBookDataPath));

        }
    }

    public void GetSolteVelURL(Action _Do)
    {
        string m_Path = m_Http + m_SolteVelNet;
        StartCoroutine(
            UnityPost(m_Path, TheGlobalDataManager.token, TheGlobalDataManager.uid,
                 TheGlobalDataManager.PicName, TheGlobalDataManager.sysModel,
                 m_Data =>
                 {
                     // Reads app_version as the resource version and res_url as the download
                     // address, and runs _Do only after both are stored.
                     TheGlobalDataManager.m_AssVersion = JosnHelper.UseKeyNameGet(m_Data, "app_version");
                     Debug.Log(string.Format("我们得到的资源版本号是=AssVersion:{0}", TheGlobalDataManager.m_AssVersion));
                     BmobHelper.URL = JosnHelper.UseKeyNameGet(m_Data, "res_url");
                     Debug.Log("得到的下载地址为：" + BmobHelper.URL);
                    
                     _Do();
                 })
            );

    }


    IEnumerator UnityPost(string baseUrl, string m_Token, string m_Uid, string m_MatchPicName, string m_SysModel, Action<string> m_DataText)//http请求  
    {
        // The token is masked as *** in the log, while the other fields are written in full.
        Debug.Log(string.Format("资源的版本解析之后保存的数据为：{0}--{1}--{2}--{3}", "***", m_Uid, m_MatchPicName, m_SysModel));
        WWWForm m_Form = new WWWForm();
        m_Form.AddField("token", m_Token);
        m_Form.AddField("uid", m_Uid);
        m_Form.AddField("matchPicName", m_MatchPicName);
        m_Form.AddField("sysModel", m_SysModel);
        WWW m_GetData = new WWW(baseUrl, m_Form);
        yield return m_GetData;
        if (m_GetData.error != null)
        {
            Debug.Log(m_GetData.error);
        }//服务器访问出错打印错误  
        else
        {
            Debug.Log("资源的版本后得到下载信息为：" + m_GetData.text);
            //在这里得到从服务器获得的信息的时间
            float m_Time = textTimerMangeger.time2 = Time.realtimeSinceStartup;
            Debug.Log("得到信息的时间是="+m_Time);
            m_DataText(m_GetData.text);


        }
    }


    //拿课本
    public IEnumerator GetBookURL()
    {
        string m_ThePath = m_Http + m_SolteVelBookPath;
        Debug.Log("请求课本得到的地址："+ m_ThePath);
        // Waits for the request to finish; the book list is stored only while none is stored yet,
        // so later responses are dropped.
        yield return StartCoroutine(
            MainMenu(m_ThePath, TheGlobalDataManager.token, TheGlobalDataManager.uid, TheGlobalDataManager.page, TheGlobalDataManager.pageSize,
                 m => {
                     //这里只拿一次课本数据
                     if(CataLogDebugData.GetBookList()==string.Empty)
                       CataLogDebugData.SetBookList( m);
                     
                 }
            )   
        );

    }
    IEnumerator MainMenu(string baseUrl, string m_Token, string m_Uid, string m_page, string m_pageSize, Action<string> m_DataText)//http请求  
    {
        WWWForm m_Form = new WWWForm();
        m_Form.AddField("token", m_Token);
        m_Form.AddField("uid", m_Uid);
        m_Form.AddField("page", m_page);
        // The field name is lowercase pagesize, the same as in GetBook.
        m_Form.AddField("pagesize", m_pageSize);
        WWW m_GetData = new WWW(baseUrl, m_Form);
        yield return m_GetData;
        if (m_GetData.error != null)
        {

            Debug.Log(m_GetData.error);
        }//服务器访问出错打印错误  
        else
        {
            m_DataText(m_GetData.text);
        }
    }

    //拿课本内容
    public IEnumerator GetBookData(string m_textbookID)
    {
        string m_ThePath = m_Http + m_SolteVelBookDataPath;
        // Set before the request so that GetBook posts this id; a response for an id that is
        // already cached does not overwrite it.
        TheGlobalDataManager.textbookID = m_textbookID;
        yield return StartCoroutine(
            GetBook(m_ThePath, TheGlobalDataManager.token, TheGlobalDataManager.uid, TheGlobalDataManager.textbookID,
                 TheGlobalDataManager.sysModel, TheGlobalDataManager.page, TheGlobalDataManager.pageSize, TheGlobalDataManager.resModel,
                m => {
                    if(!CataLogDebugData.m_IdVsData.ContainsKey(m_textbookID))
                    CataLogDebugData.m_IdVsData.Add(m_textbookID, m);
                }
            )
       );

    }
    /// <summary>
    /// Posts seven fields; the response text reaches m_Text only when the request reported no
    /// error.
    /// </summary>
    IEnumerator GetBook(string baseUrl, string token, string uid, string textbookID, string sysModel, string page, string pageSize, string resModel, Action<string> m_Text)//http请求  
    {
        WWWForm m_Form = new WWWForm();
        m_Form.AddField("token", token);
        m_Form.AddField("uid", uid);
        m_Form.AddField("textbookId", textbookID);
        m_Form.AddField("sysModel", sysModel);
        m_Form.AddField("page", page);
        m_Form.AddField("pagesize", pageSize);
        m_Form.AddField("resModel", resModel);
        WWW m_GetData = new WWW(baseUrl, m_Form);
        yield return m_GetData;
        if (m_GetData.error != null)
        {
            Debug.Log(m_GetData.error);
        }//服务器访问出错打印错误  
        else
        {
            m_Text(m_GetData.text);

        }
    }
}
