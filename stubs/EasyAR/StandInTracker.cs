// Stand-in for the EasyAR plug-in: the host's side of the tracker. StandInTracker.Found/Lost raise TargetFound/TargetLost on the active image targets of that name that are bound to an active tracker, as the tracker does when the camera sees the page or loses it.
using UnityEngine;

namespace EasyAR
{
    public static class StandInTracker
    {
        // Returns how many targets reported the page found (a target already tracked does not report it again).
        public static int Found(string targetName) { return Raise(targetName, true); }

        // Returns how many targets reported the page lost.
        public static int Lost(string targetName) { return Raise(targetName, false); }

        static int Raise(string targetName, bool found)
        {
            int n = 0;
            foreach (var t in Object.FindObjectsOfType<ImageTargetBaseBehaviour>())
            {
                if (!t.isActiveAndEnabled || t.TrackedName != targetName) continue;
                if (t.Tracker == null || !t.Tracker.isActiveAndEnabled) continue;
                if (found ? t.RaiseFound() : t.RaiseLost()) n++;
            }
            return n;
        }
    }
}
