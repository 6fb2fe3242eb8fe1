// Stand-in for the Unity engine: Animator (states, parameters, normalized time), controllers, clips and animation events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2, [Obsolete] BasedOnRenderers = 1 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public class Motion : Object { }

    public sealed class AnimationClip : Motion
    {
        AnimationEvent[] evts = new AnimationEvent[0];
        bool? looping;
        public AnimationClip() { }
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool empty { get { return false; } }
        public bool humanMotion { get { return false; } }
        public Bounds localBounds { get; set; }
        public bool isLooping { get { return looping ?? (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong); } set { looping = value; } }
        public AnimationEvent[] events { get { return (AnimationEvent[])evts.Clone(); } set { evts = value == null ? new AnimationEvent[0] : (AnimationEvent[])value.Clone(); } }
        public void AddEvent(AnimationEvent evt) { if (evt != null) evts = evts.Concat(new[] { evt }).OrderBy(e => e.time).ToArray(); }
        public void SampleAnimation(GameObject go, float time) { }
        public void ClearCurves() { }
        public void EnsureQuaternionContinuity() { }
    }

    public enum AnimationEventSource { NoSource = 0, Legacy = 1, Animator = 2 }

    public sealed class AnimationEvent
    {
        public AnimationEvent() { functionName = ""; stringParameter = ""; }
        public string functionName { get; set; }
        public float time { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public string stringParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        [Obsolete] public string data { get { return stringParameter; } set { stringParameter = value; } }
        public SendMessageOptions messageOptions { get; set; }
        public bool isFiredByLegacy { get { return false; } }
        public bool isFiredByAnimator { get { return false; } }
        public AnimationState animationState { get { return null; } }
        public AnimatorStateInfo animatorStateInfo { get { return default(AnimatorStateInfo); } }
        public AnimatorClipInfo animatorClipInfo { get { return default(AnimatorClipInfo); } }
    }

    // A host builds one with new RuntimeAnimatorController { animationClips = ..., defaultState = "Idle" }.
    public class RuntimeAnimatorController : Object
    {
        AnimationClip[] clips = new AnimationClip[0];
        public RuntimeAnimatorController() { }
        public AnimationClip[] animationClips { get { return (AnimationClip[])clips.Clone(); } set { clips = value == null ? new AnimationClip[0] : (AnimationClip[])value.Clone(); } }
        public string defaultState { get; set; }
        public int layerCount { get; set; } = 1;
        internal AnimationClip Clip(string state) { return string.IsNullOrEmpty(state) ? null : clips.FirstOrDefault(c => c != null && c.name == state); }
        internal bool Knows(string state) { return clips.Length == 0 || state == defaultState || Clip(state) != null; }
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
        public int fullPathHash { get { return m_FullPath; } }
        [Obsolete] public int nameHash { get { return m_Path; } }
        public int shortNameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public float speedMultiplier { get { return m_SpeedMultiplier; } }
        public int tagHash { get { return m_Tag; } }
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == m_Tag; }
        public bool loop { get { return m_Loop != 0; } }
    }

    public struct AnimatorClipInfo
    {
        AnimationClip m_Clip; float m_Weight;
        internal AnimatorClipInfo(AnimationClip clip, float weight) { m_Clip = clip; m_Weight = weight; }
        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return m_Weight; } }
    }

    public struct AnimatorTransitionInfo
    {
        public bool IsName(string name) { return false; }
        public bool IsUserName(string name) { return false; }
        public int fullPathHash { get { return 0; } }
        public int nameHash { get { return 0; } }
        public int userNameHash { get { return 0; } }
        public float normalizedTime { get { return 0f; } }
        public bool anyState { get { return false; } }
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
        static string NameOf(int hash) { string n; return names.TryGetValue(hash, out n) ? n : null; }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set { if (ReferenceEquals(controller, value)) return; controller = value; ResetState(false); }
        }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public bool fireEvents { get; set; } = true;
        public bool logWarnings { get; set; } = true;
        public bool stabilizeFeet { get; set; }
        public Avatar avatar { get; set; }
        public bool isHuman { get { return false; } }
        public bool hasRootMotion { get { return false; } }
        public bool isInitialized { get { return initialized; } }
        public bool hasTransformHierarchy { get { return true; } }
        public int layerCount { get { return Math.Max(1, controller != null ? controller.layerCount : 1); } }
        public float playbackTime { get; set; } = -1f;
        public Vector3 deltaPosition { get { return Vector3.zero; } }
        public Quaternion deltaRotation { get { return Quaternion.identity; } }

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
        void Advance(float dt)
        {
            if (inPlayback) return;
            foreach (var l in layers.Values)
                if (l.state != "") l.time += dt * speed / Length(l.state);
        }
        public void Update(float deltaTime) { Advance(deltaTime); }
        public void Rebind() { ResetState(false); initialized = true; }
        public void StartPlayback() { inPlayback = true; }
        public void StopPlayback() { inPlayback = false; }
        public void StartRecording(int frameCount) { }
        public void StopRecording() { }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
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
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            var n = NameOf(stateNameHash);
            if (n == null) { Debug.LogWarning("Animator.GotoState: State could not be found"); return; }
            Play(n, layer, normalizedTime);
        }
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity)
        {
            Play(stateName, layer, float.IsNegativeInfinity(fixedTime) ? fixedTime : fixedTime / Length(stateName));
        }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, float.NegativeInfinity); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) { Play(stateNameHash, layer, normalizedTime); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { CrossFadeInFixedTime(stateName, transitionDuration, -1, 0f); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer) { CrossFadeInFixedTime(stateName, transitionDuration, layer, 0f); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer, float fixedTime) { Play(stateName, layer, fixedTime / Length(stateName)); }
        public void CrossFadeInFixedTime(int stateNameHash, float transitionDuration) { CrossFadeInFixedTime(stateNameHash, transitionDuration, -1, 0f); }
        public void CrossFadeInFixedTime(int stateNameHash, float transitionDuration, int layer) { CrossFadeInFixedTime(stateNameHash, transitionDuration, layer, 0f); }
        public void CrossFadeInFixedTime(int stateNameHash, float transitionDuration, int layer, float fixedTime)
        {
            var n = NameOf(stateNameHash);
            if (n == null) { Debug.LogWarning("Animator.GotoState: State could not be found"); return; }
            CrossFadeInFixedTime(n, transitionDuration, layer, fixedTime);
        }

        public bool HasState(int layerIndex, int stateID)
        {
            var n = NameOf(stateID);
            if (n == null) return false;
            var prefix = GetLayerName(layerIndex) + ".";
            if (n.StartsWith(prefix)) n = n.Substring(prefix.Length);
            return controller == null || controller.Knows(n);
        }
        public bool IsInTransition(int layerIndex) { return false; }
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return default(AnimatorTransitionInfo); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var l = L(layerIndex);
            if (l.state == "") return default(AnimatorStateInfo);
            var clip = controller != null ? controller.Clip(l.state) : null;
            return new AnimatorStateInfo(StringToHash(l.state), StringToHash(GetLayerName(layerIndex) + "." + l.state), l.time, Length(l.state), 1f, clip != null && clip.isLooping);
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return default(AnimatorStateInfo); }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            var clip = controller != null ? controller.Clip(L(layerIndex).state) : null;
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo(clip, 1f) };
        }
        public int GetCurrentAnimatorClipInfoCount(int layerIndex) { return GetCurrentAnimatorClipInfo(layerIndex).Length; }
        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }

        public string GetLayerName(int layerIndex) { return layerIndex <= 0 ? "Base Layer" : "Layer " + layerIndex; }
        public int GetLayerIndex(string layerName)
        {
            for (int i = 0; i < layerCount; i++) if (GetLayerName(i) == layerName) return i;
            return -1;
        }
        public float GetLayerWeight(int layerIndex) { return layerIndex == 0 ? 1f : L(layerIndex).weight; }
        public void SetLayerWeight(int layerIndex, float weight) { if (layerIndex > 0) L(layerIndex).weight = weight; }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return bools.TryGetValue(id, out v) && v; }
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { bools[id] = true; }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { bools[id] = false; }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { ints[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; return ints.TryGetValue(id, out v) ? v : 0; }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { floats[id] = value; dampVelocity.Remove(id); }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(StringToHash(name), value, dampTime, deltaTime); }
        public void SetFloat(int id, float value, float dampTime, float deltaTime)
        {
            if (dampTime <= 0f) { SetFloat(id, value); return; }
            float vel; dampVelocity.TryGetValue(id, out vel);
            floats[id] = Mathf.SmoothDamp(GetFloat(id), value, ref vel, dampTime, float.PositiveInfinity, deltaTime);
            dampVelocity[id] = vel;
        }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float v; return floats.TryGetValue(id, out v) ? v : 0f; }
        public bool IsParameterControlledByCurve(string name) { return false; }
    }

    public class Avatar : Object
    {
        public bool isValid { get { return true; } }
        public bool isHuman { get { return false; } }
    }
}
