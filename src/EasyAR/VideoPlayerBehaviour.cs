/*
 * Subclasses VideoPlayerBaseBehaviour without adding any members.
 */
namespace EasyAR
{
    public class VideoPlayerBehaviour : VideoPlayerBaseBehaviour
    {
    }
}
