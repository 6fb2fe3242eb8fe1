/*
 * Subclasses ARSceneTrackerBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class ARSceneTrackerBehaviour : ARSceneTrackerBaseBehaviour
    {
    }
}
