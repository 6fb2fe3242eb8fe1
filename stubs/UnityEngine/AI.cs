// Stand-in for the Unity engine: UnityEngine.AI, which the scripts only import.
using System;

namespace UnityEngine.AI
{
    // the scripts import this namespace without calling into it
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }
}
