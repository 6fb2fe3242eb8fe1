using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Shows a 0-100 loading counter in a Text while the scene at build index 2 loads asynchronously,
/// and holds activation until the counter reaches 100.
/// </summary>
public class AsyEnterSceneHelper : MonoBehaviour {
	/// <summary>
    ///  加载场景专用
    /// </summary>
    private AsyncOperation asy;

    //进度加速
    private int inprograss;
    private bool flag = false;

	public Text m_Text;

    private int m_ShunXu;
	// Use this for initialization
	void Start () {
		// The asy field is still null here; StartJiaProgress creates its own operation.
		StartCoroutine(StartJiaProgress(asy,m_Text,"ARScanMainScene"));
	}
	/// <summary>
    /// 进度加载
    /// </summary>
    /// <returns></returns>
    public static IEnumerator StartJiaProgress(AsyncOperation asy, Text m_Number,string m_SceneName)
    {
        int i = 0;
        int m_KeyIndex = 0; //多少帧了
        float m_Number1 = 0;
        if (m_KeyIndex==0)
        {
            // The first eight frames count the text up from 1 to 8 before loading begins.
            for (int j = 0; j < 8; j++)
            {
                yield return 30;
                i++;
                m_Number.text = i.ToString();
            }
            m_KeyIndex = 1;         
            asy = Application.LoadLevelAsync(2);
            // While activation is held, Unity stops progress at 0.9 until activation is allowed.
            asy.allowSceneActivation = false;
            i++;
            m_Number.text = i.ToString();
        }
        while (true)
        {
            if (asy != null)
            {
                if (m_KeyIndex == 1)
                {
                    // Maps load progress onto the counter: with i at 9, progress 0.5 shows 49 and
                    // progress 0.9 shows 81.
                    m_Number1 = i + asy.progress * 80f;
                    m_Number.text = m_Number1.ToString();
                    if (asy.progress >= 0.9f)
                    {
                        m_KeyIndex = 2;
                    }
                }
                if (m_KeyIndex == 2)
                {
                    // After 0.9 the counter rises by one per frame, so from 81 it takes 19 frames
                    // to reach 100 and let the scene activate.
                    m_Number1 = m_Number1 + 1;
                    m_Number.text = m_Number1.ToString();

                    if (m_Number1>=100)
                    {
                        asy.allowSceneActivation = true;
                        break;
                    }
                }
            }
            yield return null;
        }
    }

    private void ShunXu()
    {
        if (m_ShunXu == 0)
        {

        }
        if (m_ShunXu == 1)
        {

        }
        if (m_ShunXu == 2)
        {

        }
    }

	
}
