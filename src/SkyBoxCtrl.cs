/*
 * Cycles RenderSettings.skybox through m_Material on each click of the Button on this object,
 * starting from the first material.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkyBoxCtrl : MonoBehaviour {

    Button m_ChoiceSkyBox;
    public int m_CurrentMaterial;
    public Material[] m_Material;

	// Use this for initialization
	void Start () {
        m_CurrentMaterial = 0;
        RenderSettings.skybox = m_Material[m_CurrentMaterial];
        m_ChoiceSkyBox = this.gameObject.GetComponent<Button>();
        m_ChoiceSkyBox.onClick.AddListener(()=> 
        {
            ChangeSkyBox();
        });
    }

    /// <summary>
    /// 改变天空盒
    /// </summary>
    void ChangeSkyBox()
    {
        m_CurrentMaterial++;
        // Wraps the index back to the start; with 3 materials the index goes 2, 3, 0.
        if (m_CurrentMaterial== m_Material.Length)
        {
            m_CurrentMaterial = 0;

        }
        RenderSettings.skybox = m_Material[m_CurrentMaterial];

    }
}
