/*
 * Makes an object draggable with the mouse and snaps it onto a target when it is released close
 * enough. Pressing locks the camera manager and calls UpToDo; releasing unlocks it, snaps if
 * within range, then calls DownToDo. The starting transform is copied in Start so Homing can
 * return the object there.
 */
using UnityEngine;

public class WxlMoveObj : MonoBehaviour
{
    System.Action<GameObject> UpToDo;
    System.Action<GameObject> DownToDo;
    public GameObject targetPosition;
    public float range = 1f;
    GameObject basePosition;
    // Use this for initialization
    void Start()
    {
        basePosition = WxlHelper.CopyObjPosition(this.gameObject);
        WxlHelper.AddMouseMove(this.gameObject);
        //Solve MouseMove
        WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = (GameObject m) => {
            if(WxlManagerCtrl.CameraManager != null) {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
            }
            UpToDo(this.gameObject);
        };
        WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = (GameObject m) => {
            if(WxlManagerCtrl.CameraManager != null) {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
            }
            // The distance test is strict: with range 1, an object released 0.99 units from the
            // target snaps, and one released at exactly 1 does not.
            if(targetPosition != null && ((Vector3.Distance(this.gameObject.transform.position, targetPosition.transform.position) < range) && targetPosition != null)) {
                WxlHelper.SameTransform(this.gameObject, targetPosition);
            }
            DownToDo(this.gameObject);
        };
    }

    public void SetUpToDo(System.Action<GameObject> toDo) {
        UpToDo = toDo;
    }
    public void SetDownToDo(System.Action<GameObject> toDo) {
        DownToDo = toDo;
    }

    public void Homing() {
        WxlHelper.SameTransform(this.gameObject, basePosition);
    }
}
