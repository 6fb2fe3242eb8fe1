/*
 * Controls the "testAnimation" clip on the assigned Animation component. gameStart plays it at
 * normal speed, Stop flips between paused and running on alternate calls, and Back runs it in
 * reverse for a set number of seconds before freezing it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssHanNuoTa_GameCtr : MonoBehaviour
{

    public Animation myanimator;
    private int pauseindex=0;
    public float time;
    public float backspeed;
    // Use this for initialization
    void Start()
    {
    }
    public void gameStart()
    {
        myanimator.Play("testAnimation");
        myanimator["testAnimation"].speed = 1;
    }
    public void Stop()
    {
        // The counter starts at 0, so the first call pauses (odd count) and the second resumes
        // (even count). gameStart does not reset it, so the pattern carries on across restarts.
        pauseindex++;
        if (pauseindex % 2 == 1)
        {
            myanimator["testAnimation"].speed = 0;
        }
        else
        {
            myanimator["testAnimation"].speed = 1;
        }

    }

    public void Back()
    {
        StartCoroutine(BackAni());
    }

    IEnumerator BackAni()
    {
        // A negative speed plays the clip backwards. After time seconds the speed is set to 0,
        // which leaves the clip frozen wherever it has reached.
        myanimator["testAnimation"].speed = -backspeed;
        yield return new WaitForSeconds(time);
        myanimator["testAnimation"].speed = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
