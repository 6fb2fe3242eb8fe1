// Stand-in for the Lean Touch plug-in: LeanFinger, one finger (a touch, or the mouse) as LeanTouch sees it this frame.
using UnityEngine;

namespace Lean
{
    public class LeanFinger
    {
        public int Index;              // the touch's fingerId (0 for the mouse)
        public bool Set;               // held this frame
        public bool LastSet;           // held last frame
        public Vector2 LastScreenPosition;
        public Vector2 ScreenPosition;

        public bool Down { get { return Set && !LastSet; } }
        public bool Up { get { return !Set && LastSet; } }
        public Vector2 DeltaScreenPosition { get { return ScreenPosition - LastScreenPosition; } }

        // The ray from the main camera through the finger.
        public Ray GetRay()
        {
            var camera = Camera.main;
            if (camera == null) { Debug.LogError("LeanFinger.GetRay: no camera given and no main camera found."); return default(Ray); }
            return camera.ScreenPointToRay(ScreenPosition);
        }
    }
}
