// Stand-in for the Unity engine: the legacy Animation component and its AnimationStates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class TrackedReference { }

    public sealed class AnimationState : TrackedReference
    {
        internal readonly Animation owner;
        internal AnimationState(Animation owner, string name, AnimationClip clip)
        {
            this.owner = owner; this.name = name; this.clip = clip;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float length { get { return clip != null ? clip.length : 0f; } }
        public int layer { get; set; }
        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        internal WrapMode Effective
        {
            get
            {
                var w = wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode;
                return w == WrapMode.Default ? WrapMode.Once : w;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        AnimationClip defaultClip;
        List<KeyValuePair<string, AnimationClip>> clips = new List<KeyValuePair<string, AnimationClip>>();
        WrapMode wrap = WrapMode.Default;
        [NonSerialized] List<AnimationState> states;
        [NonSerialized] List<KeyValuePair<string, PlayMode>> queue = new List<KeyValuePair<string, PlayMode>>();

        List<AnimationState> S()
        {
            if (states == null) states = clips.Select(c => new AnimationState(this, c.Key, c.Value)).ToList();
            return states;
        }

        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode
        {
            get { return wrap; }
            set { wrap = value; foreach (var s in S()) s.wrapMode = value; }
        }
        public bool isPlaying { get { return S().Any(s => s.enabled); } }
        AnimationState GetState(string name) { return S().FirstOrDefault(s => s.name == name); }
        public AnimationState this[string name] { get { return GetState(name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) { Debug.LogError("Animation.AddClip: clip is null"); return; }
            RemoveClip(newName);
            clips.Add(new KeyValuePair<string, AnimationClip>(newName, clip));
            S().Add(new AnimationState(this, newName, clip));
        }
        public void RemoveClip(string clipName)
        {
            clips.RemoveAll(c => c.Key == clipName);
            S().RemoveAll(s => s.name == clipName);
        }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return defaultClip != null && Play(GetState(defaultClip.name) != null ? defaultClip.name : AddDefault(), mode); }
        string AddDefault() { AddClip(defaultClip, defaultClip.name); return defaultClip.name; }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            var st = GetState(animation);
            if (st == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!\nPlease attach an animation clip with the name '" + animation + "' to this animation.");
                return false;
            }
            foreach (var s in S())
                if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.enabled = false; s.time = 0f; s.weight = 0f; }
            if (!st.enabled && st.speed < 0f && st.time <= 0f) st.time = st.length;
            st.enabled = true;
            st.weight = 1f;
            return true;
        }

        public bool IsPlaying(string name) { var s = GetState(name); return s != null && s.enabled; }
        public IEnumerator GetEnumerator() { return S().ToList().GetEnumerator(); }

        internal override void EngineEnable()
        {
            if (playAutomatically && defaultClip != null && !isPlaying) Play();
        }
        /// <summary>
        /// Only state times, weights and enabled flags change here. No clip curves are sampled, so,
        /// unlike Unity, nothing on the GameObject is animated.
        /// </summary>
        internal override void EngineUpdate()
        {
            float dt = Time.deltaTime;
            foreach (var s in S().ToList())
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                var w = s.Effective;
                if (w == WrapMode.Loop || w == WrapMode.PingPong) continue;
                bool past = s.speed >= 0f ? s.time >= s.length : s.time <= 0f;
                if (!past) continue;
                if (w == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
                else { s.enabled = false; s.time = 0f; s.weight = 0f; }
            }
            while (queue.Count > 0 && !isPlaying)
            {
                var q = queue[0];
                queue.RemoveAt(0);
                Play(q.Key, q.Value);
            }
        }
    }
}
