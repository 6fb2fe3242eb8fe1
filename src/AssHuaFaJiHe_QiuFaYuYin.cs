/*
 * Plays the clips in myclip1 in order on the attached AudioSource each time the object is enabled,
 * and stops when it is disabled. It waits starttime seconds first, then starts each clip and waits
 * a fixed time seconds before the next, whatever the clip length.
 */
using UnityEngine;
using System.Collections;

public class AssHuaFaJiHe_QiuFaYuYin : MonoBehaviour {
    public AudioClip[] myclip1;
    AudioSource myaudio;
    public float time = 2.0f;
    public float starttime = 1.0f;
    Coroutine playRoutine;
    // Use this for initialization
    void Start () {
        myaudio = GetComponent<AudioSource>();
  
    }
	IEnumerator playsound ( AudioClip[]  myclip1  )
    {
        // The wait comes first, so myaudio, set in Start after the first OnEnable, is assigned
        // before any clip plays.
        yield return new WaitForSeconds(starttime);
        if ( myclip1.Length >0)
        {
            for (int i =0; i  < myclip1.Length; i++)
            {
                myaudio.clip = myclip1[i];
                myaudio.Play();
                // Example: with time 2 and a 3-second clip, the next Play cuts it off at 2
                // seconds; shorter clips leave silence.
                yield return new WaitForSeconds(time);
            }
        } 
    }
    void OnDisable()
    {
        if (playRoutine != null)
        {
            StopCoroutine(playRoutine);
            playRoutine = null;
        }
        // Clearing the clip makes the next enable start from the first clip.
        myaudio.clip = null;
        
    }
    void OnEnable ()
    {
        playRoutine = StartCoroutine(playsound(myclip1));
    }
	// Update is called once per frame
	void Update () {
	
	}
}
