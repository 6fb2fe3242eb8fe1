/*
 * Subclasses ObjectTrackerBaseBehaviour without adding any members.
 */
namespace EasyAR
{
    public class ObjectTrackerBehaviour : ObjectTrackerBaseBehaviour
    {
    }
}
