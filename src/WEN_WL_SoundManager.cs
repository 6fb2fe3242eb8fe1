/*
 * Plays a list of audio sources one at a time in order, wrapping to the first after the last.
 * Start and OnDisable hide every source and reset the counter, so each enable begins again at
 * index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class WEN_WL_SoundManager : MonoBehaviour
{
    private int mount;

    public AudioSource[] music;
    // Use this for initialization
    void Start()
    {
        mount = 0;
        for (int i = 0; i < (music.Length); i++)
        {
            music[i].gameObject.SetActive(false);

        }
    }

    public void StartMusic()
    {

        Debug.Log("播放的声音序号：" + mount);
        // The GameObject is activated first because an AudioSource on an inactive object does not
        // play.
        music[mount].gameObject.SetActive(true);

        if (music[mount] != null)
        {
            music[mount].Play();

        }
        // With three sources, successive calls play 0, 1, 2, then 0 again.
        mount++;
        if (mount == (music.Length))
        {
            mount = 0;
        }
    }

    void OnDisable()
    {
        mount = 0;
        for (int i = 0; i < (music.Length); i++)
        {
            music[i].gameObject.SetActive(false);

        }
    }
}
