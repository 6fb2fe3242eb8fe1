/*
 * Swaps the sibling order of two pairs of UI objects. SetSbingOne and SetSbingTwo put obj1 or obj2
 * at Set1 or Set2 and the partner at SetBack1 or SetBack2. ini applies the opposite indices and
 * runs each time the component is enabled. Shan and Stop only forward to ts.
 */
using UnityEngine;

public class ar_shuxue_SetSBing : MonoBehaviour {
    public GameObject obj1;
    public GameObject obj1_1;
    public GameObject obj2;
    public GameObject obj2_1;
    public int Set1, Set2, SetBack1, SetBack2;
    public ar_shuxue_TongBuShanShuo ts;
    public void Shan() {
        ts.Shan();
    }
    public void Stop() {
        ts.StopCloseRed();
    }

    public void SetSbingOne() {
        if (obj1) {
            obj1.transform.SetSiblingIndex(Set1);
        }
        if (obj1_1) {
            obj1_1.transform.SetSiblingIndex(SetBack1);
        }
    }
    public void SetSbingTwo() {
        if (obj2) {
            obj2.transform.SetSiblingIndex(Set2);
        }
        if (obj2_1) {
            obj2_1.transform.SetSiblingIndex(SetBack2);
        }
    }

    /// <summary>
    /// Any unassigned object is skipped.
    /// </summary>
    public void ini() {
        if (obj1) {
            obj1.transform.SetSiblingIndex(SetBack1);
        }
        if (obj2) {
            obj2.transform.SetSiblingIndex(SetBack2);
        }
        if (obj1_1) {
            obj1_1.transform.SetSiblingIndex(Set1);
        }
        if (obj2_1) {
            obj2_1.transform.SetSiblingIndex(Set2);
        }
    }
    private void OnEnable() {
        ini();
    }

}
