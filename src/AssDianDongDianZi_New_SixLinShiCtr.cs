/*
 * Pauses and resumes the whole game by switching Time.timeScale between 0 and 1, and one button
 * image's sprite records which state is current. Play also restarts the "start" state on main, and
 * bgSounds restarts on enable and on Enter, keypad Enter or Escape.
 */
using UnityEngine;
using UnityEngine.UI;


public class AssDianDongDianZi_New_SixLinShiCtr : MonoBehaviour
{

    public Animator main;
    public Image btns;

    public Sprite on;
    public Sprite stop;

    public bool isPLayStart;


    public AudioSource bgSounds;

    private void Start()
    {

        if (isPLayStart)
        {
            Play();
        }
    }

    //开始
    public void Play()
    {
        Time.timeScale = 1;
        main.Play("start");
    }

    //暂停
    public void Stop()
    {
        // timeScale 0 freezes everything driven by scaled game time in the scene, not only main.
        Time.timeScale = 0;
    }


    public void btn()
    {
        // If the sprite is neither on nor stop, a click does nothing, so btns must start with one
        // of the two.
        if (btns.sprite == on)
        {
            Stop();
            btns.sprite = stop;
        }
        else if (btns.sprite == stop)
        {
            Play();
            btns.sprite = on;
        }
    }

    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }


}
