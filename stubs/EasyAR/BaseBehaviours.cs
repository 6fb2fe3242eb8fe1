// Stand-in for the EasyAR plug-in: the base behaviours of the AR camera, scene, device, trackers and recorder. The camera and trackers are a device, which is not rebuilt: these components only keep their place in the scene.
using UnityEngine;

namespace EasyAR
{
    public class ARCameraBaseBehaviour : MonoBehaviour { }
    public class ARSceneBaseBehaviour : MonoBehaviour { }
    public class ARSceneTrackerBaseBehaviour : MonoBehaviour { }
    public class CameraDeviceBaseBehaviour : MonoBehaviour { }
    public class CloudRecognizerBaseBehaviour : MonoBehaviour { }
    public class ObjectTrackerBaseBehaviour : MonoBehaviour { }
    public class QRCodeScannerBaseBehaviour : MonoBehaviour { }
    public class RealityPlaneBaseBehaviour : MonoBehaviour { }
    public class RecorderBaseBehaviour : MonoBehaviour { }
    public class RenderCameraBaseBehaviour : MonoBehaviour { }
    public class VideoPlayerBaseBehaviour : MonoBehaviour { }

    // The image tracker: the targets bound to it keep it (ImageTargetBaseBehaviour.Tracker).
    public class ImageTrackerBaseBehaviour : MonoBehaviour { }
}
