/*
 * Makes a UI button either switch windows or start a scene load. When m_IsOpenWin is set, a click
 * hides every object in m_Obj and shows m_Win. Otherwise the click stores the object's trimmed
 * name in GlobalData and asynchronously loads the scene named by GlobalData.m_ARScanLoadScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CataLogButton : MonoBehaviour {

    public GameObject[] m_Obj;
    public bool m_IsOpenWin;
    public GameObject m_Win;
    Button m_TheButton;
    string m_CaseName = string.Empty;
	// Use this for initialization
	void Start () {
        Init();
	}

    private void Init()
    {
        // The object's own name is the key written to GlobalData, so renaming the object in the
        // scene changes what gets loaded.
        m_CaseName = gameObject.name.Trim().ToString();
           
        m_TheButton = gameObject.GetComponent<Button>();       
        m_TheButton.onClick.AddListener(() => {
            if (m_IsOpenWin)
            {
                foreach(GameObject obj in m_Obj)
                {
                    obj.gameObject.SetActive(false);

                }
                m_Win.gameObject.SetActive(true);
            }
            else
            {
                GlobalData.m_DownName = m_CaseName.Trim();
                // Only this value is lowercased; for example, a name "Engine " gives "engine" here
                // and "Engine" in the other two fields.
                GlobalData.m_DownDataName = m_CaseName.ToLower().Trim();
                GlobalData.m_SceneName = m_CaseName.Trim();
                Application.LoadLevelAsync(GlobalData.m_ARScanLoadScene);
              
            } 
            
        });
    }
}
