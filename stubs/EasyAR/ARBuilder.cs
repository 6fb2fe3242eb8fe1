// Stand-in for the EasyAR plug-in: Engine and ARBuilder, as an engine without a valid licence answers them. No key is written anywhere and none is accepted, so initialisation and EasyBuild fail; the builder still lists the scene's image trackers it found.
using System.Collections.Generic;
using UnityEngine;

namespace EasyAR
{
    public static class Engine
    {
        public static bool IsInitialized { get; private set; }

        // The licence check: a key is valid only for the app it was issued to, which this build is not.
        public static bool Initialize(string key)
        {
            IsInitialized = false;
            return false;
        }

        public static void Pause() { }
        public static void Resume() { }
        public static void OnApplicationQuit() { IsInitialized = false; }
    }

    public class ARBuilder
    {
        static readonly ARBuilder instance = new ARBuilder();
        public static ARBuilder Instance { get { return instance; } }

        public readonly List<ImageTrackerBaseBehaviour> ImageTrackerBehaviours = new List<ImageTrackerBaseBehaviour>();

        public bool InitializeEasyAR(string key) { return Engine.Initialize(key); }

        // Gathers the scene's AR behaviours, then builds them on the engine: without an initialised engine the build fails.
        public bool EasyBuild()
        {
            ImageTrackerBehaviours.Clear();
            ImageTrackerBehaviours.AddRange(Object.FindObjectsOfType<ImageTrackerBaseBehaviour>());
            return Engine.IsInitialized;
        }
    }
}
