/*
 * Ties a Toggle to a group of objects and an optional Resources prefab. Turning it on shows
 * showObjs and loads one instance from m_Prefabpath; turning it off hides them and destroys the
 * instance. Every change also hides DisappearObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class JingDianPingBi_ChoiceController : MonoBehaviour
{

    public Animator ani1;

    public string m_Prefabpath = string.Empty;

    public string aniName;

    public bool m_InitLoad = false;

    public GameObject[] showObjs;

    private Toggle toggle;

    GameObject temp;

    public GameObject[] DisappearObj;


    private void Start()
    {
        Init();
   
    }

    void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);

        // InitLoad has no empty-path check, so turning on m_InitLoad needs a valid m_Prefabpath.
        if (m_InitLoad == true)
        {
            InitLoad();
        }

        // This listener is added after ShowMoldule, so it runs second. An object in both showObjs
        // and DisappearObj therefore ends up inactive either way.
        toggle.onValueChanged.AddListener((a) => InitDisappear());
    }

    /// <summary>
    /// 初始化消失
    /// </summary>
    void InitDisappear()
    {
        foreach (var Obj in DisappearObj)
        {
            if (Obj != null)
            {
                Obj.SetActive(false);
            }
        }
    }

    private void ShowMoldule(bool isShow)
    {

        Debug.Log(isShow);
        foreach (var item in showObjs)
        {
            item.SetActive(isShow);
        }

        CreateObj(isShow);
    }
   
    private void InitLoad()
    {
        temp = Instantiate(Resources.Load(m_Prefabpath)) as GameObject;
    }

    private void CreateObj(bool isCreat)
    {
        if (isCreat == true)
        {
            // A destroyed Unity object compares equal to null, so switching on again after a
            // destroy creates a fresh instance.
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
    /// The loaded instance is removed whenever this component is disabled.
    /// </summary>
    private void OnDisable()
    {

        Destroy(temp);
    }


}
