// Stand-in for the PlayMaker plug-in: the scripts only import its namespace; no state machine runs.
using UnityEngine;

namespace PlayMaker
{
    public class PlayMakerFSM : MonoBehaviour
    {
    }
}
