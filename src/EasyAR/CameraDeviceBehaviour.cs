/*
 * Subclasses CameraDeviceBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class CameraDeviceBehaviour : CameraDeviceBaseBehaviour
    {
    }
}
