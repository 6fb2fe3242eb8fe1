/*
 * Wires the Button on this object so each click sets every object in GQ_MD_GameObjShows to the
 * isShow state, then plays myClip through this object's AudioSource if one exists. isShow is read
 * at click time, so changing it later changes what the next click does.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 驱动音效
/// </summary>
public class AssHuaFaJiHe_AniCtr92 : MonoBehaviour
{
    Button mybutton;
    AudioSource mySource;
    public AudioClip myClip;
    public GameObject[] GQ_MD_GameObjShows;
    public bool isShow;
    // Use this for initialization
    void Start()
    {
        mybutton = GetComponent<Button>();
        mySource = GetComponent<AudioSource>();
        mybutton.onClick.AddListener(delegate {
            foreach (GameObject item in GQ_MD_GameObjShows)
            {
                item.SetActive(isShow);
            }

            if (mySource)
            {
                mySource.clip = myClip;
                mySource.Play();
            }
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
