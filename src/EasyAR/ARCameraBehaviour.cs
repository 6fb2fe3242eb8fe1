/*
 * Subclasses ARCameraBaseBehaviour without adding any members.
 */
using UnityEngine;
using Camera = UnityEngine.Camera;

namespace EasyAR
{
    public class ARCameraBehaviour : ARCameraBaseBehaviour
    {
    }
}
