/*
 * Subclasses ObjectTargetBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class ObjectTargetBehaviour : ObjectTargetBaseBehaviour
    {
    }
}
