/*
 * Builds and starts image recognition for the AR scan. A lazily created singleton collects target
 * image names into the shared static m_ImageTargetName list, taking them either from a global name
 * list or from the file names in the picture folder. It writes those names as a JSON file that
 * names one .jpg per entry. It then creates the AR root with its camera prefab and adds one
 * DynamicImageTagetBehaviour per name, each bound to the first image tracker and pointed at that
 * JSON file. TheStart drives the whole sequence, and CloseAR and OpenAR toggle the root and camera
 * device afterwards.
 */
using System.IO;
using System.Collections.Generic;
using LitJson;
using System.Collections;
using EasyARSample;
using EasyAR;
using WXLLibs;
using UnityEngine;

public class ARScanJson : MonoBehaviour
{

    #region //---------------AR扫描---------------
    /// <summary>
    /// Text of the last generated JSON, kept between JsonDataIntByPicture and Creates.
    /// </summary>
    private static string m_JsonData = string.Empty;
    /// <summary>
    /// Root object holding the AR camera prefab and the target container; it stays null until
    /// AddARScan runs, and its null state decides whether AR is created or only reopened.
    /// </summary>
    public static GameObject m_AllData = null;
    /// <summary>
    /// Container named "AllDataPicture" under m_AllData that receives every target object.
    /// </summary>
    private static GameObject m_ImageTarget = null;
    private string m_PicturePath = string.Empty;

    private DynamicImageTagetBehaviour targetBehaviour;

    /// <summary>
    /// Static and shared, so every instance reads and clears the same list of names, which are kept
    /// without extensions.
    /// </summary>
    public static List<string> m_ImageTargetName;
    private bool m_IsCanAr = false;

    private static ARScanJson gInstance;
    /// <summary>
    /// Lazily finds or creates a "GameManager" object kept across scene loads, places an
    /// "ARScanJson" object under it and returns the component on it, adding one if absent; later
    /// calls return the cached instance.
    /// </summary>
    public static ARScanJson Instance
    {
        get
        {
            if (gInstance == null)
            {
                GameObject obj = GameObject.Find("GameManager");
                if (obj == null)
                {
                    obj = new GameObject("GameManager");
                    GameObject.DontDestroyOnLoad(obj);
                }
                GameObject subObj = GameObject.Find("ARScanJson");
                if (subObj == null)
                {
                    subObj = new GameObject("ARScanJson");
                }
                subObj.transform.parent = obj.transform;
                gInstance = subObj.GetComponent<ARScanJson>();
                if (gInstance == null)
                {
                    gInstance = subObj.AddComponent<ARScanJson>();
                }
                DontDestroyOnLoad(gInstance.gameObject);
            }
            return gInstance;
        }
    }
    /// <summary>
    /// Creates the name list on first use and empties it on later calls, so a rerun never keeps
    /// names from a previous scan.
    /// </summary>
    public void Init()
    {
        if (m_ImageTargetName == null)
        {
            m_ImageTargetName = new List<string>();
        }
        else
        {
            m_ImageTargetName.Clear();
            Debuger.Log("清理");
        }
    }

    private int indexCount;
    /// <summary>
    /// Init has to come first: the name-gathering coroutines call Clear on the list and would fail
    /// while it is still null.
    /// </summary>
    public void TheStart()
    {
        Init();
        StartCoroutine(ReshJsonNew());

    }
    /// <summary>
    /// Same sequence as ReshJsonNew, except that it waits for the name-gathering coroutine to
    /// finish before writing the JSON.
    /// </summary>
    private IEnumerator ReshJson()
    {
        if (TheGlobalDataManager.jieShouShuJu != null && TheGlobalDataManager.jieShouShuJu != string.Empty)
        {
            yield return StartCoroutine(ReshImageTargetTwo());
            Debug.Log("生成部分控件");
            Debug.Log("图片名称加载的结束的时间是+TimeFinal=OverTime=" + Time.realtimeSinceStartup);
        }
        else
        {
            yield return StartCoroutine(ReshImageTarget());
            Debug.Log("生成全部控件");
            Debug.Log("图片名称加载的结束的时间是+TimeFinal=OverTime=" + Time.realtimeSinceStartup);
        }
        m_PicturePath = PathManager.m_PicturePath;
        Deletejson();

        JsonDataIntByPicture();//json文件磁盘存储
        Creates(m_JsonData);//存储provice到磁盘  
        yield return 30;
        StartCoroutine(AddTargetIE());//将图像识别控件出到现有的预制件里面去
    }
    /// <summary>
    /// A non-empty jieShouShuJu selects the global name list; otherwise the names come from the
    /// picture folder.
    /// </summary>
    private IEnumerator ReshJsonNew()
    {

        if (TheGlobalDataManager.jieShouShuJu != null && TheGlobalDataManager.jieShouShuJu != string.Empty)
        {
            // Not awaited, yet the list is already filled when the next lines run, because
            // StartCoroutine executes a coroutine synchronously up to its first yield and both
            // name gatherers fill the list before yielding.
            StartCoroutine(ReshImageTargetTwo());
            Debuger.Log("生成部分控件");
            Debuger.Log("图片名称加载的结束的时间是+TimeFinal=OverTime=" + Time.realtimeSinceStartup);
        }
        else
        {
            StartCoroutine(ReshImageTarget());
            Debuger.Log("生成全部控件");
            Debuger.Log("图片名称加载的结束的时间是+TimeFinal=OverTime=" + Time.realtimeSinceStartup);
        }
        m_PicturePath = PathManager.m_PicturePath;
        // The old file is deleted first because Creates opens it with OpenOrCreate, which does not
        // truncate; a shorter new text would otherwise leave old bytes after it.
        Deletejson();

        JsonDataIntByPicture();//json文件磁盘存储
        Creates(m_JsonData);//存储provice到磁盘  
        // Yielding an int waits one frame, like yield return null.
        yield return 30;
        StartCoroutine(AddTargetIE());//将图像识别控件出到现有的预制件里面去
    }
    /// <summary>
    /// Creates the AR root on the first call and only reopens the camera afterwards.
    /// </summary>
    void OpenArOne()
    {
        if (m_AllData == null)
        {
            StartCoroutine(AddARScan());
        }
        else
        {
            OpenAR();
        }
    }
    IEnumerator ReshImageTarget()
    {
        //主要是给图像识别控件增加图片名称
        m_ImageTargetName.Clear();
        DirectoryInfo TheFolder = new DirectoryInfo(PathManager.m_PicturePath);
        foreach (FileInfo NextFile in TheFolder.GetFiles())
        {
            // Drops the last four characters as the extension, so "cat.jpg" becomes "cat"; a file
            // name shorter than four characters throws.
            m_ImageTargetName.Add(NextFile.Name.Substring(0, NextFile.Name.Length - 4));
        }
        yield return null;

    }

    IEnumerator ReshImageTargetTwo()
    {
        //主要是给图像识别控件增加图片名称
        Debuger.Log("图片名称加载的开始的时间是+TimeFinal=StartOneTime=" + Time.realtimeSinceStartup);
        m_ImageTargetName.Clear();

        // With an empty global list, the target list stays empty and only an error is logged.
        if (TheGlobalDataManager.m_PicNames.Count > 0)
        {
            for (int i = 0; i < TheGlobalDataManager.m_PicNames.Count; i++)
            {
                m_ImageTargetName.Add(TheGlobalDataManager.m_PicNames[i]);
                Debuger.Log("得到的图片名称是--" + TheGlobalDataManager.m_PicNames[i]);
            }
        }
        else
        {
            Debuger.Log("图片名称加载错误-时间是+" + Time.realtimeSinceStartup);
        }

        Debuger.Log("图片名称加载的最终的时间是+TimeFinal=OverTime=" + Time.realtimeSinceStartup);
        yield return null;
    }
    void Deletejson()
    {
        Debug.Log("删除的json文件的时间是=" + Time.realtimeSinceStartup);
        FileInfo filew = new FileInfo(PathManager.m_JsonCreatPath);
        if (filew.Exists)
        {
            filew.Delete();
            if (SystemCtrl.GetDebug())
            {
                Debuger.Log("删除的资源" + PathManager.m_JsonCreatPath);
            }

        }
    }
    /// <summary>
    /// Produces {"images":[{"image":path+name+".jpg","name":name},...]}; for the names "a" and "b"
    /// it gives two entries whose image fields end in a.jpg and b.jpg, so every target is expected
    /// as a .jpg in the picture folder.
    /// </summary>
    void JsonDataIntByPicture()
    {
        Debuger.Log("开启生成json文件的时间是=StartTime=" + Time.realtimeSinceStartup);
        JsonData mData = new JsonData();
        JsonData temp1 = new JsonData();
        mData["images"] = temp1;
        JsonData[] temp2 = new JsonData[m_ImageTargetName.Count];
        for (int i = 0; i < m_ImageTargetName.Count; i++)
        {
            temp2[i] = new JsonData();
            temp2[i]["image"] = (m_PicturePath + m_ImageTargetName[i] + ".jpg").ToString();
            temp2[i]["name"] = m_ImageTargetName[i].ToString();
            temp1.Add(temp2[i]);
        }
        Debuger.Log("生成json文件的时间是=OverTime=" + Time.realtimeSinceStartup);
        m_JsonData = mData.ToJson().ToString();
    }
    /**************************************
     *  Json文件的创建是根据图片名称创建 
     * 
     * *************************************/
    public static void Creates(string m_Message)
    {
        Debuger.Log("Json保存的路径：" + PathManager.m_JsonCreatPath);
        // Writes the text plus a line break to PathManager.m_JsonCreatPath; the preceding
        // Deletejson call is what makes the file start empty.
        FileStream fs = new FileStream(PathManager.m_JsonCreatPath, FileMode.OpenOrCreate);
        StreamWriter sw = new StreamWriter(fs);
        sw.WriteLine(m_Message);
        sw.Close();
        Debuger.Log("保存json文件的时间是=" + Time.realtimeSinceStartup);
    }
    IEnumerator AddTargetIE()
    {
        Debuger.Log("开启添加AR组件接口的时间是=" + Time.realtimeSinceStartup);
        if (m_AllData == null)
        {
            // On the first run this waits until the root and camera exist, since AddTarentParent
            // looks up the container by its path.
            yield return StartCoroutine(AddARScan());
        }
        else
        {
            OpenAR();
        }
       
        indexCount = 0;
        yield return AddTarentParent();
        // Timing values used for the logs only: m_Time becomes the seconds since
        // textTimerMangeger.time, and time2 is reduced by the current time.
        float m_Time = textTimerMangeger.time;
        float scanTime = Time.realtimeSinceStartup;
        m_Time = scanTime - m_Time;
        float sceTime = Time.realtimeSinceStartup;
        textTimerMangeger.time2 = textTimerMangeger.time2 - sceTime;
        Debuger.Log("添加镜头的时间22是====" + Time.realtimeSinceStartup + "--" + m_Time);
        Debuger.Log("启动的时间是====" + textTimerMangeger.time2);
        Debuger.Log("扫描开启的时间是====" + textTimerMangeger.time3);
        // Arms the loading screen first, since Close does nothing unless SetCanClose ran.
        QingShaoDeng.SetCanClose();
        QingShaoDeng.Close();
    }
    /// <summary>
    /// 添加EasyAR
    /// </summary>
    /// <returns></returns>
    IEnumerator AddARScan()
    {
        Debuger.Log("开启添加EasyAR_Startup预制件的时间是=StartTime=" + Time.realtimeSinceStartup);
        // Kept across scene loads so the AR setup is built once and later reused through OpenAR.
        m_AllData = new GameObject("AllData");
        GameObject.DontDestroyOnLoad(m_AllData);
        GameObject m_Camera = Instantiate(Resources.Load("EasyAR_Startup")) as GameObject;
        m_Camera.gameObject.transform.parent = m_AllData.transform;
        m_ImageTarget = new GameObject("AllDataPicture");
        m_ImageTarget.gameObject.transform.parent = m_AllData.transform;
        Debuger.Log("结束添加EasyAR_Startup预制件的时间是=OverTime=" + Time.realtimeSinceStartup);
        yield return null;
    }
    private IEnumerator AddTarentParent()//在 "AllData/AllDataPicture"添加扫描物体   
    {
        int index = 0;//扫描物体的数量
        // If the container is missing, no targets are added and the coroutine only logs and ends.
        GameObject m_Obj = GameObject.Find("AllData/AllDataPicture");
        Debuger.Log("开始添加AR控件的时间是+TimeFinal=StartTime=" + Time.realtimeSinceStartup);
        if (m_Obj != null)
        {
            foreach (var m_Target in m_ImageTargetName)
            {              
                index++;
                AddTargetScan(m_Target);
                // Pauses 0.1 s after every 50 targets; with 120 names it waits after the 50th and
                // after the 100th.
                if (index % 50 == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    Debug.Log("当前加载控件数为：" + index + "缓一帧执行");
                }
            }
        }
        Debuger.Log("结束添加AR控件的时间是+TimeFinal=overTime=" + Time.realtimeSinceStartup);
        yield return null;
    }
    /// <summary>
    /// 添加Target
    /// </summary>
    /// <param name="m_Name"></param>
    private void AddTargetScan(string m_Name)
    {
        //目前有这个控件不让再次添加
        GameObject m_TargetOne = GameObject.Find("AllData/AllDataPicture/" + m_Name);
        // Because of this check, a repeated scan reuses the existing targets, and duplicate names
        // in the list yield only one target.
        if (m_TargetOne == null)
        {
            Debug.Log("123456添加的控件名称是=" + m_Name);
            GameObject m_TargetTwo = Instantiate(Resources.Load("AR/Target")) as GameObject;
            m_TargetTwo.name = m_Name;
            m_TargetTwo.gameObject.transform.parent = m_ImageTarget.transform;
            // Each target reads its image from the shared JSON file by absolute path, and its Name
            // is taken from the object this component sits on; indexing tracker [0] throws if
            // ARBuilder has no image tracker yet.
            m_TargetTwo.GetComponent<DynamicImageTagetBehaviour>().Path = PathManager.m_JsonCreatPath;
            m_TargetTwo.GetComponent<DynamicImageTagetBehaviour>().Storage = StorageType.Absolute;
            m_TargetTwo.GetComponent<DynamicImageTagetBehaviour>().Name = gameObject.name.ToString();
            m_TargetTwo.GetComponent<DynamicImageTagetBehaviour>().Bind(ARBuilder.Instance.ImageTrackerBehaviours[0]);
        }
    }
    public void CloseAR()
    {
        // Does nothing before AR has been created; otherwise stops the camera device and then
        // hides the whole root.
        if (m_AllData != null)
        {
            JinTouCtrl.CloseCameraDevice();
            m_AllData.gameObject.SetActive(false);
        }
    }
    public  void OpenAR()
    {
        // Reverse of CloseAR: shows the root before reopening the camera device.
        if (m_AllData != null)
        {
            m_AllData.gameObject.SetActive(true);
            JinTouCtrl.OpenCameraDevice();
            Debuger.Log("打开镜头成功ok");
        }
    }
    #endregion

}
