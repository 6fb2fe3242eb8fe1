/*
 * Subclasses RecorderBaseBehaviour without adding any members.
 */
namespace EasyAR
{
    public class RecorderBehaviour : RecorderBaseBehaviour
    {
    }
}
