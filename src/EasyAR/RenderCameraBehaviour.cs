/*
 * Subclasses RenderCameraBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class RenderCameraBehaviour : RenderCameraBaseBehaviour
    {
    }
}
