/*
 * Subclasses CloudRecognizerBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class CloudRecognizerBehaviour : CloudRecognizerBaseBehaviour
    {
    }
}
