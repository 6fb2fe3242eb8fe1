/*
 * Stops camera rotation while the pointer is over this object and restarts it when the pointer
 * leaves, through a PointerClickHelper on the same GameObject.
 */
using UnityEngine;

public class OnTouchCameraDoNotRotate : MonoBehaviour {


    public void Start()
    {
        PointerClickHelper pch = GetComponent<PointerClickHelper>();
        pch.PointerEnterEts += new myPointerClickHandle(OnTouchEnter);
        pch.PointerExitEts += new myPointerClickHandle(OnTouchExit);
    }


    public void OnTouchEnter()
    {
        WxlManagerCtrl.CameraManager.SetCanDo(false);
        print("取消摄像机旋转");
    }

    public void OnTouchExit()
    {
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        print("摄像机旋转继续");
    }
}
