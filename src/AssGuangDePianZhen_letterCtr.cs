/*
 * Types the Text's own content one character every 0.2 s while core.canShouText is true, then
 * restores the full text and shows m_Obj. Each enable restarts typing and hides m_Obj; disable
 * restores the text captured at enable.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using System.Collections.Generic;
public class AssGuangDePianZhen_letterCtr : MonoBehaviour {
	public Text m_NShowText;
	string m_TheNShowText = string.Empty;
	string m_ResetText = string.Empty;
	float letterPause = 0.2f;
	public GameObject m_Obj;
	private string m_backText;
	void Awake(){
		
	}

	// Use this for initialization
	void Start () {
		m_backText = m_NShowText.text;
		textTemp = m_NShowText.text.ToCharArray();
		StartCoroutine(TextShowOneByOne(m_NShowText.text,m_NShowText,m_TheNShowText));
	}
	public AssGuangDePianZhen_GameCore core;
	char[] textTemp;
	IEnumerator TextShowOneByOne(string m_Text,Text m_IsAnswerShow ,string m_TempString)
	{
		
		if (textTemp != null && core.canShouText) {
			for (int i = 0; i < textTemp.Length; i++) {
				if (gameObject.activeInHierarchy) {
					m_TempString += textTemp [i];
					m_IsAnswerShow.text = m_TempString;
					yield return new WaitForSeconds (letterPause);
					if (i == textTemp.Length - 1) {
						m_Obj.gameObject.SetActive (true);
						m_IsAnswerShow.text = m_backText;

					}
				}
			}

		} 

	}
	void OnEnable(){
		m_ResetText = m_NShowText.text;
		// On the first enable this runs before Start, while textTemp is still null, so the
		// coroutine does nothing and Start's call does the typing.
		StartCoroutine(TextShowOneByOne(m_NShowText.text,m_NShowText,m_TheNShowText));
		if (m_Obj.gameObject.activeInHierarchy) {
			m_Obj.gameObject.SetActive (false);

		}
	}
	void OnDisable(){
		m_NShowText.text = m_ResetText;

		print ("ondisable");
	}

}
