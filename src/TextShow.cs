using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文字效果
/// </summary>
public class TextShow : MonoBehaviour {

    Text m_Text;
    public string m_Data = string.Empty;
    // Use this for initialization
    void Start () {
        m_Text = this.GetComponent<Text>();
        // Two U+3000 ideographic spaces indent the first line by two full-width characters.
        if (m_Data != null) { m_Text.text ="\u3000\u3000"+ m_Data; }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
}
