/*
 * Pauses and restarts a group of particle systems, hiding the last four on pause and showing them
 * again on restart. On restart it also clears the start delay of any system whose delay has
 * already passed in accumulated play time.
 */
using UnityEngine;

public class AssReLiXueDiErDingLv_ParticerCtr : MonoBehaviour {
    public int index = 4;
    public ParticleSystem[] myPar;
    private float clock;
    // Use this for initialization
    void Start () {
		
	}

    public void PauseParticle()
    {
        for (int i=0;i< myPar.Length; i++)
        {
            myPar[i].Pause();
        }
        // Walks only the last four entries, Length-1 down to Length-4, so myPar must hold at least
        // four systems.
        for(int i= myPar.Length-1; i > myPar.Length-5; i--)
        {
            myPar[i].gameObject.SetActive(false);
        }
    }
    public void StartParticle()
    {
        myPar[0].gameObject.transform.parent.gameObject.SetActive(true);
        for (int i = 0; i < myPar.Length; i++)
        {
            myPar[i].Play();
            // clock is the total time myPar[0] has played and is never reset. For example, at
            // clock 2.5 a system with a 1 s delay gets delay 0, while one with a 4 s delay keeps
            // it.
            if(clock>myPar[i].startDelay)
                myPar[i].startDelay = 0;
        }
        for (int i = myPar.Length - 1; i > myPar.Length - 5; i--)
        {
            myPar[i].gameObject.SetActive(true);
        }
    }
   

    void checktime()
    {
        if(myPar.Length>0&&myPar[0].isPlaying)
        {
            clock += Time.deltaTime;
        }
    }
    void Update () {
        checktime();
    }
}
