/*
 * Plays a clip from clips on this object's AudioSource by index, and can activate PanelWindows.
 */
using UnityEngine;

public class AssDianGongDianZi_SoundManger : MonoBehaviour {
    public AudioClip[] clips;
    private AudioSource mySouce;
    public GameObject PanelWindows;
    void Start () {
        mySouce = GetComponent<AudioSource>();
    }
    public void SetAcTiveWindows()
    {
        PanelWindows.SetActive(true);
    }
    public void PlaySound(int index)
    {
        // Indexes past the end are ignored; a negative one would throw.
        if (index<clips.Length)
        {
            mySouce.clip = clips[index];
            mySouce.Play();
        }
    }
	
	void Update () {
	
	}
}
