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
    public delegate void TweenCallback<in T>(T value);

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }
    public enum UpdateType { Normal, Late, Fixed, Manual }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static float defaultEaseOvershootOrAmplitude = 1.70158f;
        public static float defaultEasePeriod = 0f;
        public static bool defaultAutoKill = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static float timeScale = 1f;

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<float, float, FloatOptions>(FloatPlugin.Instance, getter, setter, endValue, duration, null));
        }

        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot()) if (t.active) { TweenManager.Kill(t, complete); n++; }
            return n;
        }
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot())
                if (t.active && targetOrId != null && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))) { TweenManager.Kill(t, complete); n++; }
            return n;
        }
        public static int PauseAll()
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot()) if (t.active && t.isPlaying) { t.isPlaying = false; n++; }
            return n;
        }
        public static int PlayAll()
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot()) if (t.active && !t.isPlaying) { t.isPlaying = true; n++; }
            return n;
        }
    }

    public abstract class Tween
    {
        public float timeScale = 1f;
        public bool isBackwards;
        public object id;
        public object target;
        public bool isRelative;
        public TweenCallback onUpdate, onStepComplete, onComplete, onKill;
        internal TweenCallback onStart;
        internal float duration, delay, elapsedDelay, full;
        internal int loops = 1;
        internal LoopType loopType = DOTween.defaultLoopType;
        internal Ease easeType = DOTween.defaultEaseType;
        internal float easeOvershoot = DOTween.defaultEaseOvershootOrAmplitude, easePeriod = DOTween.defaultEasePeriod;
        internal bool active = true, isPlaying = true, autoKill = DOTween.defaultAutoKill, unscaled;
        internal bool startupDone, playedOnce, delayComplete, isComplete;

        internal float Total { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
        internal abstract void Startup();
        internal abstract void Apply(float eased, int increments);
        internal abstract void SetFrom(bool relative);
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

        internal static void Update(float dt, float unscaledDt)
        {
            foreach (var t in tweens.ToArray())
                if (t.active && t.isPlaying) Step(t, (t.unscaled ? unscaledDt : dt) * t.timeScale);
        }

        static void Step(Tween t, float dt)
        {
            if (TargetGone(t)) { KillQuietly(t); return; }
            if (!t.delayComplete)
            {
                t.elapsedDelay += dt;
                if (t.elapsedDelay < t.delay) return;
                dt = t.elapsedDelay - t.delay;
                t.elapsedDelay = t.delay;
                t.delayComplete = true;
            }
            if (!DoStartup(t)) return;
            if (!t.playedOnce) { t.playedOnce = true; Invoke(t.onStart); if (!t.active || !t.isPlaying) return; }
            if (t.isBackwards ? t.full <= 0f : t.isComplete) { t.isPlaying = false; return; }
            Goto(t, t.full + (t.isBackwards ? -dt : dt), true);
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
            int loop;
            if (d <= 0f) { loop = 0; frac = t.isComplete ? 1f : 0f; }
            else if (t.isComplete) { loop = Math.Max(0, t.loops - 1); frac = 1f; }
            else { loop = (int)(t.full / d); frac = (t.full - loop * d) / d; }
            if (t.loopType == LoopType.Yoyo && loop % 2 == 1) frac = 1f - frac;
            float eased = EaseManager.Evaluate(t.easeType, frac, t.easeOvershoot, t.easePeriod);
            try { t.Apply(eased, t.loopType == LoopType.Incremental ? loop : 0); }
            catch (Exception ex) { Debug.LogWarning("DOTween: tween killed (" + ex.Message + ")"); KillQuietly(t); return false; }
            return true;
        }

        internal static void Goto(Tween t, float to, bool fromUpdate)
        {
            if (TargetGone(t)) { KillQuietly(t); return; }
            float old = t.full;
            bool wasComplete = t.isComplete;
            t.full = Mathf.Clamp(to, 0f, t.Total);
            t.isComplete = t.loops >= 0 && t.full >= t.Total;
            if (!ApplyCurrent(t)) return;
            if (fromUpdate) Invoke(t.onUpdate);
            if (!t.active) return;
            bool completedNow = t.isComplete && !wasComplete;
            bool loopCrossed = t.duration > 0f && t.full > old && Math.Floor(t.full / t.duration) > Math.Floor(old / t.duration);
            if (completedNow || loopCrossed) Invoke(t.onStepComplete);
            if (completedNow && t.active && t.isComplete)
            {
                t.isPlaying = false;
                Invoke(t.onComplete);
                if (t.autoKill && t.active && t.isComplete) Kill(t, false);
            }
        }

        internal static void Kill(Tween t, bool complete)
        {
            if (!t.active) return;
            if (complete && !t.isComplete && t.loops >= 0) { Complete(t); if (!t.active) return; }
            t.active = false;
            t.isPlaying = false;
            tweens.Remove(t);
            Invoke(t.onKill);
        }

        internal static void KillQuietly(Tween t) { t.active = false; t.isPlaying = false; tweens.Remove(t); }

        internal static void Complete(Tween t)
        {
            if (!t.active || t.loops < 0 || t.isComplete || !DoStartup(t)) return;
            Goto(t, t.Total, false);
        }

        internal static void Rewind(Tween t, bool includeDelay)
        {
            if (!t.active) return;
            t.isPlaying = false;
            if (includeDelay) { t.elapsedDelay = 0f; t.delayComplete = false; }
            if (!DoStartup(t)) return;
            t.full = 0f;
            t.isComplete = false;
            ApplyCurrent(t);
        }

        internal static void Restart(Tween t, bool includeDelay, float changeDelayTo)
        {
            if (!t.active) return;
            if (changeDelayTo >= 0f) t.delay = changeDelayTo;
            Rewind(t, includeDelay);
            if (!t.active) return;
            t.isBackwards = false;
            t.isPlaying = true;
        }
    }

    internal static class EaseManager
    {
        const float PI = Mathf.PI, HalfPI = Mathf.PI * 0.5f;

        internal static float Evaluate(Ease ease, float t, float overshoot, float period)
        {
            if (t <= 0f) return ease == Ease.INTERNAL_Zero ? 1f : 0f;
            if (t >= 1f) return 1f;
            float s = overshoot, u;
            switch (ease)
            {
                case Ease.Unset: return Evaluate(DOTween.defaultEaseType == Ease.Unset ? Ease.OutQuad : DOTween.defaultEaseType, t, overshoot, period);
                case Ease.InSine: return 1f - Mathf.Cos(t * HalfPI);
                case Ease.OutSine: return Mathf.Sin(t * HalfPI);
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: u = t - 1f; return u * u * u + 1f;
                case Ease.InOutCubic: if (t < 0.5f) return 4f * t * t * t; u = 2f * t - 2f; return 0.5f * u * u * u + 1f;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: u = t - 1f; return 1f - u * u * u * u;
                case Ease.InOutQuart: if (t < 0.5f) return 8f * t * t * t * t; u = t - 1f; return 1f - 8f * u * u * u * u;
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: u = t - 1f; return 1f + u * u * u * u * u;
                case Ease.InOutQuint: if (t < 0.5f) return 16f * t * t * t * t * t; u = t - 1f; return 1f + 16f * u * u * u * u * u;
                case Ease.InExpo: return Mathf.Pow(2f, 10f * (t - 1f));
                case Ease.OutExpo: return 1f - Mathf.Pow(2f, -10f * t);
                case Ease.InOutExpo: return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
                case Ease.InCirc: return 1f - Mathf.Sqrt(1f - t * t);
                case Ease.OutCirc: u = t - 1f; return Mathf.Sqrt(1f - u * u);
                case Ease.InOutCirc: if (t < 0.5f) return 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)); u = 2f * t - 2f; return 0.5f * (Mathf.Sqrt(1f - u * u) + 1f);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f;
                case Ease.InOutBack:
                    s *= 1.525f;
                    if (t < 0.5f) { u = 2f * t; return 0.5f * u * u * ((s + 1f) * u - s); }
                    u = 2f * t - 2f; return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                case Ease.InElastic: return 1f - Elastic(1f - t, period <= 0f ? 0.3f : period);
                case Ease.OutElastic: return Elastic(t, period <= 0f ? 0.3f : period);
                case Ease.InOutElastic:
                    return t < 0.5f ? 0.5f * (1f - Elastic(1f - 2f * t, period <= 0f ? 0.45f : period)) : 0.5f * (1f + Elastic(2f * t - 1f, period <= 0f ? 0.45f : period));
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2f * t)) : 0.5f * (1f + Bounce(2f * t - 1f));
                case Ease.INTERNAL_Zero: return 1f;
                default: return t;
            }
        }

        static float Elastic(float t, float p) { return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - p / 4f) * (2f * PI) / p) + 1f; }

        static float Bounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
    }
}
