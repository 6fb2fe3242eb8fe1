// Stand-in for the DOTween plug-in: DOTween, Tween/Tweener, eases and the tween manager that advances them each frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Linear and OutQuad exist in this stub, while DOTween's Ease has many more curves, such
    /// as sine, cubic, elastic and bounce.
    /// </summary>
    public enum Ease
    {
        Linear, OutQuad
    }
    /// <summary>
    /// Only Fast exists here, while DOTween's RotateMode also has FastBeyond360, WorldAxisAdd and
    /// LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast }
    /// <summary>
    /// DOTween's AxisConstraint also has X = 2, Z = 8 and W = 16; this stub keeps only None and Y,
    /// with the same values.
    /// </summary>
    public enum AxisConstraint { None = 0, Y = 4 }

    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<float, float, FloatOptions>(FloatPlugin.Instance, getter, setter, endValue, duration, null));
        }

        /// <summary>
        /// The complete argument is ignored in this stub, so tweens are only killed. DOTween, when
        /// complete is true, first completes each tween so that its end value is applied.
        /// </summary>
        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot()) if (t.active) { TweenManager.Kill(t); n++; }
            return n;
        }
    }

    public abstract class Tween
    {
        public bool isBackwards;
        public object target;
        public TweenCallback onStepComplete, onComplete;
        internal TweenCallback onStart;
        internal float duration, full;
        internal Ease easeType = Ease.OutQuad;
        internal bool active = true, isPlaying = true, autoKill = true;
        internal bool startupDone, playedOnce, isComplete;

        internal abstract void Startup();
        internal abstract void Apply(float eased);
    }

    public abstract class Tweener : Tween { }

    // Keeps the live tweens and advances them from the hidden runner's Update.
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;
        static bool hadRunner;

        internal static T Add<T>(T t) where T : Tween
        {
            Purge();
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
                hadRunner = true;
            }
            tweens.Add(t);
            return t;
        }

        internal static Tween[] Snapshot() { Purge(); return tweens.ToArray(); }

        // The runner is gone only when the world was reset: the tweens of that world go with it.
        static void Purge()
        {
            if (!hadRunner || runner != null) return;
            foreach (var old in tweens) { old.active = false; old.isPlaying = false; }
            tweens.Clear();
            hadRunner = false;
        }

        static bool TargetGone(Tween t) { return t.target is UnityEngine.Object o && o == null; }

        internal static void Invoke(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); } catch (Exception ex) { Debug.LogException(ex); }
        }

        internal static void Update(float dt)
        {
            foreach (var t in tweens.ToArray())
                if (t.active && t.isPlaying) Step(t, dt);
        }

        static void Step(Tween t, float dt)
        {
            if (TargetGone(t)) { KillQuietly(t); return; }
            if (!DoStartup(t)) return;
            if (!t.playedOnce) { t.playedOnce = true; Invoke(t.onStart); if (!t.active || !t.isPlaying) return; }
            if (t.isBackwards ? t.full <= 0f : t.isComplete) { t.isPlaying = false; return; }
            Goto(t, t.full + (t.isBackwards ? -dt : dt));
            if (t.active && t.isBackwards && t.full <= 0f) t.isPlaying = false;
        }

        internal static bool DoStartup(Tween t)
        {
            if (t.startupDone) return true;
            if (TargetGone(t)) { KillQuietly(t); return false; }
            try { t.Startup(); }
            catch (Exception ex) { Debug.LogWarning("DOTween: tween killed at startup (" + ex.Message + ")"); KillQuietly(t); return false; }
            t.startupDone = true;
            return true;
        }

        static bool ApplyCurrent(Tween t)
        {
            float d = t.duration, frac;
            if (d <= 0f || t.isComplete) frac = t.isComplete ? 1f : 0f;
            else frac = t.full / d;
            float eased = EaseManager.Evaluate(t.easeType, frac);
            try { t.Apply(eased); }
            catch (Exception ex) { Debug.LogWarning("DOTween: tween killed (" + ex.Message + ")"); KillQuietly(t); return false; }
            return true;
        }

        internal static void Goto(Tween t, float to)
        {
            if (TargetGone(t)) { KillQuietly(t); return; }
            bool wasComplete = t.isComplete;
            t.full = Mathf.Clamp(to, 0f, t.duration);
            t.isComplete = t.full >= t.duration;
            if (!ApplyCurrent(t)) return;
            if (!t.active) return;
            bool completedNow = t.isComplete && !wasComplete;
            if (completedNow) Invoke(t.onStepComplete);
            if (completedNow && t.active && t.isComplete)
            {
                t.isPlaying = false;
                Invoke(t.onComplete);
                if (t.autoKill && t.active && t.isComplete) Kill(t);
            }
        }

        internal static void Kill(Tween t)
        {
            if (!t.active) return;
            t.active = false;
            t.isPlaying = false;
            tweens.Remove(t);
        }

        internal static void KillQuietly(Tween t) { t.active = false; t.isPlaying = false; tweens.Remove(t); }

        internal static void Rewind(Tween t)
        {
            if (!t.active) return;
            t.isPlaying = false;
            if (!DoStartup(t)) return;
            t.full = 0f;
            t.isComplete = false;
            ApplyCurrent(t);
        }

        internal static void Restart(Tween t)
        {
            if (!t.active) return;
            Rewind(t);
            if (!t.active) return;
            t.isBackwards = false;
            t.isPlaying = true;
        }
    }

    internal static class EaseManager
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.OutQuad: return -t * (t - 2f);
                default: return t;
            }
        }
    }
}
