/*
 * Ties a Toggle to a group of display objects and a prefab loaded from Resources. Turning the
 * toggle on shows showObjs, resets myObj to the origin with unit scale, and sets ShowModelCamera's
 * field of view to 45. It also instantiates the prefab at m_Prefabpath once. Turning it off hides
 * the objects and destroys the instance. With m_InitLoad the instance is created at startup, and
 * disabling the component destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDianNaoZuZhuang_ChoiceController : MonoBehaviour {

    public string m_Prefabpath = string.Empty;
    public bool m_InitLoad = false;
    public GameObject[] showObjs;
    Toggle toggle;
    GameObject temp;

    Camera ShowModelCamera;
    public GameObject myObj;
    Vector3 pos;
    Vector3 localscale;
    Quaternion rotation;


     void Awake()
    {
        pos = myObj.transform.localPosition;
        localscale = myObj.transform.localScale;
        rotation = myObj.transform.localRotation;
    }

    void Start () {
        Init();

        
    }


    void Init()
    {
        // Needs an active object named "ShowModelCamera"; if Find returns null, GetComponent
        // throws NullReferenceException.
        ShowModelCamera = GameObject.Find("ShowModelCamera").GetComponent<Camera>();

        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
        if (m_InitLoad)
        {
            InitLoad();
        }
    }

    //显示模型
    void ShowMoldule(bool isShow)
    {
        foreach (var v in showObjs)
        {
            v.SetActive(isShow);

            // The reset sits inside the loop, so it runs once per showObjs entry with the same
            // values; an empty showObjs skips it.
            if (myObj != null)
            {
                myObj.transform.localPosition = new Vector3(0,0,0);
                myObj.transform.localRotation = Quaternion.identity;
                myObj.transform.localScale = new Vector3(1, 1, 1);
                if (ShowModelCamera)
                {
                    ShowModelCamera.fieldOfView = 45;
                }
             
            }
        }

        CreateObj(isShow);
    }

    //创建模型
    void InitLoad()
    {

        // If nothing exists at m_Prefabpath, Resources.Load returns null and Instantiate throws.
        temp = Instantiate(Resources.Load(m_Prefabpath)) as GameObject;
    }



    void CreateObj(bool isCreat)
    {

        if (isCreat)
        {
            // The temp == null test stops a second instance when the toggle turns on again or
            // InitLoad already made one; a destroyed Unity object also compares equal to null.
            if (m_Prefabpath != string.Empty && temp == null)
            {
               
                temp = Instantiate(Resources.Load(m_Prefabpath)) as GameObject;
                
            }

        }
        else
        {
            if (m_Prefabpath != string.Empty)
            {
                Destroy(temp);
            }
        }

        
    }

    /// <summary>
    /// After a disable, the instance comes back only when the toggle next turns on.
    /// </summary>
    void OnDisable()
    {
        Destroy(temp);
    }
}
