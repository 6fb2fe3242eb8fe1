using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;


/// <summary>
/// Lazily created singleton component that lives on an object named DanLiHelper under an object
/// named GameManager. The first read of Instance finds or creates both objects, parents DanLiHelper
/// under GameManager, and reuses an existing DanLiHelper component before adding one.
/// </summary>
public class DanLiHelper : MonoBehaviour
{

    private static DanLiHelper m_Instance;//静态
    public static DanLiHelper Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject m_Obj = GameObject.Find("GameManager");
                if (m_Obj == null)
                {
                    m_Obj = new GameObject("GameManager");
                    // Only a newly created GameManager is marked here; one found in the scene is
                    // left as it is.
                    DontDestroyOnLoad(m_Obj);
                }
                GameObject m_obj = GameObject.Find("DanLiHelper");
                if (m_obj == null)
                {
                    m_obj = new GameObject("DanLiHelper");//当要绑定的脚本存在时代码不执行
                }
                m_obj.transform.parent = m_Obj.transform;
                m_Instance = m_obj.GetComponent<DanLiHelper>();//第二次为空所以为其赋初值
                if (m_Instance == null)
                {
                    m_Instance = m_obj.AddComponent<DanLiHelper>();
                }
                // Runs on the first Instance read, after the component is found or added.
                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
        }
    }
    #region 生命周期以及相关方法
    void Start()
    {
    }

    void Update()
    {

    }
    #endregion


    #region 每一次游戏都需要初始化重置一下的代码块放这里

    public void Init()
    {
    }
    #endregion

    #region 游戏启动流程放这里
    public void TheStart()
    {
    }
    #endregion

    #region 游戏关闭流程放这里
    public void Close()
    {
    }
    #endregion



}//end class
