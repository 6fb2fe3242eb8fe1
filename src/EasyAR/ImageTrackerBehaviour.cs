/*
 * Subclasses ImageTrackerBaseBehaviour without adding any members.
 */
namespace EasyAR
{
    public class ImageTrackerBehaviour : ImageTrackerBaseBehaviour
    {
    }
}
