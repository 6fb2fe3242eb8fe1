/*
 * Subclasses ARSceneBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class ARSceneBehaviour : ARSceneBaseBehaviour
    {
    }
}
