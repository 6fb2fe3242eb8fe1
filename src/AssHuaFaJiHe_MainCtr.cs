/*
 * Switches which canvas and which groups of scene objects are visible, in response to public
 * button handlers. Each handler turns some inspector-assigned GameObject arrays on and others off
 * through the SetActive helper. button1 and button2 pick one of two panels on canvas2, resize the
 * side bar and may play a state on ani56. backUp and backUp2 hide the 3D models and both object
 * levels of ASSG. The 813 and QiuFa handlers swap between obj1, obj2 and obj3 while toggling
 * canvasOrigin.
 */
using UnityEngine;

public class AssHuaFaJiHe_MainCtr : MonoBehaviour {
    public GameObject[] obj1;
    public GameObject[] obj2;
    public GameObject[] objcommn;
    public GameObject[] obj3;
    public GameObject[] objNoShow1;
    public GameObject[] objNoShow2;
    public GameObject canvas2;
    public GameObject canvasOrigin;
    public GameObject[] ThreeDModel;
    public AssHuaFaJiHe_GameObjContainers ASSG;
    public Animator otherAni;
    public UnityEngine.UI.Image cebianlan;
    public float size1 = 700;
    public float size2 = 400;
    public Animator ani56;
    public string aniname;
    public string aniname2;
    public string AniName = "New State";
    public GameObject Obj610;
    public Animator Ani2;
    // Use this for initialization
    void Start() {
    }
    /// <summary>
    /// Gives every element the same active flag. An empty array does nothing, but a null array or a
    /// null element throws, so each array used by a handler must be assigned in the inspector.
    /// </summary>
    void SetActive(GameObject[] obj, bool bl) {
        if (obj.Length > 0) {
            for (int i = 0; i < obj.Length; i++) {
                obj[i].SetActive(bl);
            }
        }

    }
    public void button1() {
        if (cebianlan) {
            // Only the height differs between the handlers, and the width stays 226. With the
            // defaults, button1 makes the bar 226 by 700 and button2 makes it 226 by 400.
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size1);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
        SetActive(obj1, true);
        SetActive(objcommn, true);
        SetActive(obj2, false);

        SetActive(objNoShow1, false);
        print("分析");
        // The state plays only when an animator is assigned and the name is not empty. button1
        // plays aniname2, while button2 plays aniname.
        if (ani56 && aniname2 != string.Empty) {
            ani56.Play(aniname2);
            print("aniname2");
        }
    }
    public void button2() {
        if (cebianlan) {
            cebianlan.rectTransform.sizeDelta = new Vector2(226, size2);
        }
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
        SetActive(obj2, true);
        SetActive(objcommn, true);
        SetActive(obj1, false);
        // Runs after the show calls, so an object in both obj2 or objcommn and objNoShow2 ends up
        // hidden, as in button1.
        SetActive(objNoShow2, false);
        print("作图");
        if (ani56 && aniname != string.Empty) {
            ani56.Play(aniname);
            print("aniname1");
        }
    }
    /// <summary>
    /// Unlike backUp, keeps canvas2 on and canvasOrigin off, and sends otherAni to the state "none"
    /// rather than AniName.
    /// </summary>
    public void backUp2() {
        canvas2.SetActive(true);
        canvasOrigin.SetActive(false);
        SetActive(ThreeDModel, false);

        if (ASSG) {
            ASSG.SetTheFirstObjInVisible();
            ASSG.SetTheSecendObjInVisible();
        }

        if (otherAni) {
            otherAni.Play("none");
        }
    }
    /// <summary>
    /// Turns canvasOrigin on but leaves canvas2 unchanged. It then returns otherAni to AniName,
    /// which is "New State" unless set in the inspector.
    /// </summary>
    public void backUp() {
        print("backup");
        canvasOrigin.SetActive(true);
        SetActive(ThreeDModel, false);

        if (ASSG) {
            ASSG.SetTheFirstObjInVisible();
            ASSG.SetTheSecendObjInVisible();
        }

        if (otherAni) {
            otherAni.Play(AniName);
        }


    }
    /// <summary>
    /// Undoes button1 and button2 at the canvas level. It plays "New State" on otherAni whatever
    /// AniName holds, and "none" on Ani2.
    /// </summary>
    public void Button610() {
        if (Obj610) {
            Obj610.SetActive(true);
        }
        canvas2.SetActive(false);
        canvasOrigin.SetActive(true);
        if (otherAni) {
            otherAni.Play("New State");
        }
        if (Ani2) {
            Ani2.Play("none");
        }
    }
    /// <summary>
    /// A reduced button1: only canvasOrigin and the obj1/obj2 pair change, with no canvas2, side
    /// bar, objcommn or animator.
    /// </summary>
    public void button1813() {
        canvasOrigin.SetActive(false);
        SetActive(obj1, true);

        SetActive(obj2, false);
        print("1813");
    }
    public void button2813() {
        canvasOrigin.SetActive(false);
        SetActive(obj2, true);
        SetActive(obj1, false);
    }
    /// <summary>
    /// Shows canvasOrigin and hides both panels, undoing either button1813 or button2813.
    /// </summary>
    public void buttonBackUp813() {
        canvasOrigin.SetActive(true);

        SetActive(obj1, false);
        SetActive(obj2, false);

    }
    /// <summary>
    /// The three QiuFa handlers each show one of obj1, obj2 or obj3 and hide the other two.
    /// objcommn goes with obj1 and obj2 but is hidden for obj3.
    /// </summary>
    public void buttonQiuFa3d() {
        canvasOrigin.SetActive(false);
        SetActive(obj1, true);
        SetActive(obj2, false);
        SetActive(obj3, false);
        SetActive(objcommn, true);
        SetActive(objNoShow1, false);
        print("buttonQiuFa3d");
    }
    public void buttonQiuFa2d() {
        canvasOrigin.SetActive(false);
        SetActive(obj1, false);
        SetActive(obj2, true);
        SetActive(obj3, false);
        SetActive(objcommn, true);
        SetActive(objNoShow2, false);
        print("buttonQiuFa2d");
    }
    public void buttonQiuFalianliankan() {
        canvasOrigin.SetActive(false);
        SetActive(obj1, false);
        SetActive(obj2, false);
        SetActive(obj3, true);
        SetActive(objcommn, false);
        print("buttonQiuFalianliankan");
    }
    /// <summary>
    /// objcommn is left in whatever state the last QiuFa handler gave it.
    /// </summary>
    public void buttonQiuFaBackup() {
        canvasOrigin.SetActive(true);

        SetActive(obj1, false);
        SetActive(obj2, false);
        SetActive(obj3, false);
    }
}
