/*
 * Drives a UI Button that shows and hides object sets. On each click it first resets OtherAni and
 * the container's sprites, then hides the container's first- or second-level objects either before
 * or after the rest, as IndexOrder chooses. It then shows m_ObjShow and hides m_ObjShowNot, or,
 * with m_ButtonClickAgain set, alternates show and hide on every click. Finally it plays the click
 * sound, an animator sequence and, a frame later, the sprite swap. The container comes from the
 * object named Dl, found once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssHuaFaJiHe_ObjShowConceal : MonoBehaviour {
    public Sprite expanOne;
    public Sprite backOne;
    public bool isshow;

    /// <summary>
    /// Only First and Second are tested, each with ==, so Third or Fouce makes a click skip the
    /// container hide.
    /// </summary>
    public enum TableLevel {
        First = 1,
        Second = 2,
        Third = 4,
        Fouce = 8
    }
    [HideInInspector]
    public TableLevel tl = TableLevel.First;
    AssHuaFaJiHe_GameObjContainers mycon;
    public string Dl = "Directional Light";
    public GameObject[] m_ObjShow;
    public GameObject[] m_ObjShowNot;
    public bool m_ButtonClickAgain;
    /// <summary>
    /// Records whether the last click showed the objects; it is read only when m_ButtonClickAgain
    /// is true.
    /// </summary>
    bool m_ButtonClickAgainCtrol;
    public AudioSource Beijinaudio;
    public AudioSource Myaudio;
    public AudioClip MyClip;
    public Button btn;
    public bool CanReset;
    public Animator myani;
    public string Aniname;
    public string AninameFirst;
    public float AniWaittime;
    public bool IndexOrder;
    public bool CanBackToMenu;

    public GameObject Model;
    public Animator OtherAni;
    public string OtherName;
    // Use this for initialization
    void Start() {
        if (myani && AninameFirst != null) {
            myani.Play(AninameFirst);
        }
        // GameObject.Find matches only active objects. If none is named Dl, GetComponent on null
        // throws and the click listener below is never added.
        mycon = GameObject.Find(Dl).GetComponent<AssHuaFaJiHe_GameObjContainers>();
        // Replaces any inspector value with the Button on this object.
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() => {
            PlayNone();
            if (mycon) {

                mycon.ObjShowSpriteBack();
            }
            // StartCoroutine needs an active object, so coroutines start only while this object is
            // active in the hierarchy. The sound and container calls run either way.
            if (gameObject.activeInHierarchy) {
                StartCoroutine(SpriteChange());
            }
            if (!IndexOrder && mycon) {
                if (tl == TableLevel.First) {
                    mycon.SetTheFirstObjInVisible();
                }
                else if (tl == TableLevel.Second) {
                    mycon.SetTheSecendObjInVisible();
                }

            }
            // The first click runs ObjCtrol and sets the flag, and the next runs ObjCtrolBack and
            // clears it. The flag flips even when the coroutine could not start.
            if (m_ButtonClickAgain) {
                if (m_ButtonClickAgainCtrol) {
                    StartCoroutine(ObjCtrolBack());
                    m_ButtonClickAgainCtrol = false;
                }
                else {
                    if (gameObject.activeInHierarchy) {
                        StartCoroutine(ObjCtrol());
                    }
                    m_ButtonClickAgainCtrol = true;
                }

            }
            else {
                if (gameObject.activeInHierarchy) {
                    StartCoroutine(ObjCtrol());
                }
            }
            soundsPlay();

            if (gameObject.activeInHierarchy) {
                StartCoroutine(AniPlay());
            }
            if (IndexOrder && mycon) {
                if (tl == TableLevel.First) {
                    mycon.SetTheFirstObjInVisible();
                }
                else if (tl == TableLevel.Second) {
                    mycon.SetTheSecendObjInVisible();
                }

            }

        });
    }

    /// <summary>
    /// Waits one frame, then flips isshow. Starting from false, odd clicks show expanOne and even
    /// clicks show backOne and, with CanBackToMenu, go back to the first level.
    /// </summary>
    IEnumerator SpriteChange() {
        yield return 0;
        isshow = !isshow;
        if (isshow) {
            if (expanOne) {
                btn.GetComponent<Image>().sprite = expanOne;
            }

        }
        else {
            if (backOne) {
                btn.GetComponent<Image>().sprite = backOne;
            }
            if (CanBackToMenu) {
                mycon.SetTheFirstObjInVisible();
                print("backmenu");
                if (myani && AninameFirst != null) {
                    myani.Play(AninameFirst);
                }
            }
        }


    }

    /// <summary>
    /// Plays AninameFirst at once and Aniname after AniWaittime seconds.
    /// </summary>
    IEnumerator AniPlay() {
        if (myani && AninameFirst != null) {
            myani.Play(AninameFirst);
        }
        yield return new WaitForSeconds(AniWaittime);
        if (myani && Aniname != null) {
            myani.Play(Aniname);
        }

    }
    /// <summary>
    /// With Beijinaudio set, the objects change only after its clip's length in seconds, so that
    /// source must have a clip.
    /// </summary>
    IEnumerator ObjCtrol() {
        if (Beijinaudio) {
            Beijinaudio.Play();
            yield return new WaitForSeconds(Beijinaudio.clip.length);
        }
        M_ObjShow(true);
        M_ObjShowNot(false);
    }
    /// <summary>
    /// 播放声音
    /// </summary>
    void soundsPlay() {
        if (MyClip != null) {
            if (Myaudio != null) {
                Myaudio.clip = MyClip;
                Myaudio.Play();
            }
        }
    }
    /// <summary>
    /// soundsPlay assigns MyClip again on each click, so clearing it here does not stop later
    /// sounds.
    /// </summary>
    void OnDisable() {
        if (Myaudio != null) {
            Myaudio.clip = null;
        }
    }

    /// <summary>
    /// 相关效果返回
    /// </summary>
    IEnumerator ObjCtrolBack() {
        if (Beijinaudio) {
            Beijinaudio.Play();
            yield return new WaitForSeconds(Beijinaudio.clip.length);
        }
        M_ObjShow(false);
        M_ObjShowNot(true);
    }
    /// <summary>
    /// 相关物体激活
    /// </summary>
    void M_ObjShow(bool bo) {
        for (int i = 0; i < m_ObjShow.Length; i++) {

            m_ObjShow[i].gameObject.SetActive(bo);

        }
        if (bo == false && CanBackToMenu) {
            mycon.SetTheFirstObjInVisible();
            print("backmenu");
            if (myani && AninameFirst != null) {
                myani.Play(AninameFirst);
            }
        }
    }

    void M_ObjShowNot(bool bo) {
        for (int i = 0; i < m_ObjShowNot.Length; i++) {

            if (m_ObjShowNot.Length > 0) {

                m_ObjShowNot[i].gameObject.SetActive(bo);
            }
        }

    }

    void SetInvisble() {
        StartCoroutine(setactive());
    }

    /// <summary>
    /// Uses the same AniWaittime delay that AniPlay waits between its two states.
    /// </summary>
    IEnumerator setactive() {
        yield return new WaitForSeconds(AniWaittime);
        if (Model) {
            Model.SetActive(false);
        }
    }

    void OnMouseDown() {
        print("OnMouseUp");
        if (backOne && !isshow) {
            btn.GetComponent<Image>().sprite = backOne;
        }
    }

    void PlayNone() {

        if (OtherAni != null && OtherName != null) {
            OtherAni.Play(OtherName);
        }
    }
}
