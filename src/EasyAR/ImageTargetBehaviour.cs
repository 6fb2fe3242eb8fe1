/*
 * Subclasses ImageTargetBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class ImageTargetBehaviour : ImageTargetBaseBehaviour
    {
    }
}
