// Stand-in for the Junfine Debuger plug-in: the logger the app writes through (Junfine.Debuger.Debuger), writing to UnityEngine.Debug.
using UnityEngine;

namespace Junfine.Debuger
{
    public static class Debuger
    {
        public static void Log(object message) { Debug.Log(message); }
    }
}
