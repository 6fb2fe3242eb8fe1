// Stand-in for the EasyAR plug-in: the target behaviours (TargetAbstractBehaviour, ImageTargetBaseBehaviour, ObjectTargetBaseBehaviour) with their settings, their tracker binding and the found/lost events that the tracker raises (here through StandInTracker).
using System;
using UnityEngine;

namespace EasyAR
{
    public enum StorageType { App = 0, Absolute = 2 }

    public class TargetAbstractBehaviour : MonoBehaviour
    {
        public event Action<TargetAbstractBehaviour> TargetFound;
        public event Action<TargetAbstractBehaviour> TargetLost;

        public bool IsTracked { get; private set; }

        protected virtual void Awake() { }
        protected virtual void Start() { }

        internal bool RaiseFound()
        {
            if (IsTracked) return false;
            IsTracked = true;
            TargetFound?.Invoke(this);
            return true;
        }

        internal bool RaiseLost()
        {
            if (!IsTracked) return false;
            IsTracked = false;
            TargetLost?.Invoke(this);
            return true;
        }
    }

    public class ImageTargetBaseBehaviour : TargetAbstractBehaviour
    {
        public string Path;                 // the image, or the JSON data set naming it
        public string Name;                 // the target's name in that data set
        public StorageType Storage = StorageType.App;

        // Raised by the device when it loads the image into the tracker or drops it; the device is not rebuilt, so they stay silent.
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetLoad;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetUnload;

        public ImageTrackerBaseBehaviour Tracker { get; private set; }

        // Hands the target to the tracker, which tracks it from then on.
        public virtual bool Bind(ImageTrackerBaseBehaviour tracker)
        {
            if (tracker == null) return false;
            Tracker = tracker;
            return true;
        }

        // The target's name as the tracker reports it.
        internal string TrackedName { get { return string.IsNullOrEmpty(Name) ? gameObject.name : Name; } }
    }

    public class ObjectTargetBaseBehaviour : TargetAbstractBehaviour { }
}
