// Stand-in for the Unity engine: Keyframe, AnimationCurve and WrapMode (plain math, no Unity code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
}
