// Stand-in for the Unity engine: Animator (states, parameters, normalized time), controllers, clips and animation events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public class Motion : Object { }

    public sealed class AnimationClip : Motion
    {
        bool? looping;
        public AnimationClip() { }
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping { get { return looping ?? (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong); } set { looping = value; } }
    }

    // A host builds one with new RuntimeAnimatorController { animationClips = ..., defaultState = "Idle" }.
    public class RuntimeAnimatorController : Object
    {
        AnimationClip[] clips = new AnimationClip[0];
        public RuntimeAnimatorController() { }
        public AnimationClip[] animationClips { get { return (AnimationClip[])clips.Clone(); } set { clips = value == null ? new AnimationClip[0] : (AnimationClip[])value.Clone(); } }
        public string defaultState { get; set; }
        internal AnimationClip Clip(string state) { return string.IsNullOrEmpty(state) ? null : clips.FirstOrDefault(c => c != null && c.name == state); }
    }

    public struct AnimatorStateInfo
    {
        int m_Name, m_Path, m_FullPath, m_Tag, m_Loop;
        float m_NormalizedTime, m_Length, m_Speed, m_SpeedMultiplier;
        internal AnimatorStateInfo(int shortHash, int fullHash, float normalizedTime, float length, float speed, bool loop)
        {
            m_Name = shortHash; m_Path = fullHash; m_FullPath = fullHash; m_Tag = 0; m_Loop = loop ? 1 : 0;
            m_NormalizedTime = normalizedTime; m_Length = length; m_Speed = speed; m_SpeedMultiplier = 1f;
        }
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_FullPath || h == m_Name || h == m_Path; }
        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    public sealed class Animator : Behaviour
    {
        sealed class Layer { public string state = ""; public float time; public float weight; }

        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        RuntimeAnimatorController controller;
        [NonSerialized] Dictionary<int, Layer> layers = new Dictionary<int, Layer>();
        [NonSerialized] Dictionary<int, float> floats = new Dictionary<int, float>();
        [NonSerialized] Dictionary<int, float> dampVelocity = new Dictionary<int, float>();
        [NonSerialized] Dictionary<int, int> ints = new Dictionary<int, int>();
        [NonSerialized] Dictionary<int, bool> bools = new Dictionary<int, bool>();
        [NonSerialized] bool initialized, resetOnEnable, inPlayback;

        public static int StringToHash(string name)
        {
            int h = (int)StandInCrc.Compute(name ?? "");
            if (name != null) names[h] = name;
            return h;
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set { if (ReferenceEquals(controller, value)) return; controller = value; ResetState(false); }
        }
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }

        Layer L(int layer)
        {
            if (layer < 0) layer = 0;
            Layer l;
            if (!layers.TryGetValue(layer, out l)) layers[layer] = l = new Layer { weight = layer == 0 ? 1f : 0f };
            return l;
        }
        void ResetState(bool keepParams)
        {
            layers.Clear();
            if (!keepParams) { floats.Clear(); ints.Clear(); bools.Clear(); dampVelocity.Clear(); }
            L(0).state = controller != null ? controller.defaultState ?? "" : "";
        }
        float Length(string state)
        {
            var c = controller != null ? controller.Clip(state) : null;
            return c != null && c.length > 0f ? c.length : 1f;
        }

        internal override void EngineEnable()
        {
            if (!initialized || resetOnEnable) { ResetState(false); initialized = true; resetOnEnable = false; }
        }
        internal override void EngineDisable()
        {
            if (go != null && !go.activeInHierarchy && !keepAnimatorControllerStateOnDisable) resetOnEnable = true;
        }
        internal override void EngineUpdate()
        {
            Advance(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
        }
        /// <summary>
        /// Normalized time grows by dt times speed, divided by the clip length, which is 1 when the
        /// controller has no clip named after the state. For example, dt 0.1, speed 1 and length 2
        /// add 0.05. Unlike Unity, no transitions run and no clip is sampled, so a state changes
        /// only through Play.
        /// </summary>
        void Advance(float dt)
        {
            if (inPlayback) return;
            foreach (var l in layers.Values)
                if (l.state != "") l.time += dt * speed / Length(l.state);
        }
        public void Update(float deltaTime) { Advance(deltaTime); }
        public void Rebind() { ResetState(false); initialized = true; }
        public void StopPlayback() { inPlayback = false; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName == null) return;
            string n = stateName;
            string prefix = GetLayerName(Math.Max(0, layer)) + ".";
            if (n.StartsWith(prefix)) n = n.Substring(prefix.Length);
            else if (layer < 0 && n.StartsWith("Base Layer.")) n = n.Substring(11);
            var l = L(layer);
            if (l.state != n) { l.state = n; l.time = 0f; }
            if (!float.IsNegativeInfinity(normalizedTime)) l.time = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var l = L(layerIndex);
            if (l.state == "") return default(AnimatorStateInfo);
            var clip = controller != null ? controller.Clip(l.state) : null;
            return new AnimatorStateInfo(StringToHash(l.state), StringToHash(GetLayerName(layerIndex) + "." + l.state), l.time, Length(l.state), 1f, clip != null && clip.isLooping);
        }

        /// <summary>
        /// Layer names are fixed as Base Layer and Layer N, whereas Unity returns the layer names
        /// defined in the controller.
        /// </summary>
        public string GetLayerName(int layerIndex) { return layerIndex <= 0 ? "Base Layer" : "Layer " + layerIndex; }
        public float GetLayerWeight(int layerIndex) { return layerIndex == 0 ? 1f : L(layerIndex).weight; }
        public void SetLayerWeight(int layerIndex, float weight) { if (layerIndex > 0) L(layerIndex).weight = weight; }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return bools.TryGetValue(id, out v) && v; }
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        /// <summary>
        /// A trigger is only a stored true that stays until ResetTrigger. Unlike Unity, where a
        /// transition that fires consumes its trigger, nothing here ever reads or clears it.
        /// </summary>
        public void SetTrigger(int id) { bools[id] = true; }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { bools[id] = false; }
    }
}
