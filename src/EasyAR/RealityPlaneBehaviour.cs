/*
 * Subclasses RealityPlaneBaseBehaviour without adding any members.
 */
namespace EasyAR
{
    public class RealityPlaneBehaviour : RealityPlaneBaseBehaviour
    {
    }
}
