// Stand-in for the DOTween plug-in: the DO* shortcuts on engine objects and the tween settings/control extension methods.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float duration, object target, bool snapping, AxisConstraint axis = AxisConstraint.None)
        {
            var t = new TweenerCore<Vector3, Vector3, VectorOptions>(Vector3Plugin.Instance, g, s, end, duration, target);
            t.plugOptions.snapping = snapping;
            t.plugOptions.axisConstraint = axis;
            return TweenManager.Add(t);
        }
        static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rot(DOGetter<Quaternion> g, DOSetter<Quaternion> s, Vector3 end, float duration, object target, RotateMode mode)
        {
            var t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(QuaternionPlugin.Instance, g, s, end, duration, target);
            t.plugOptions.rotateMode = mode;
            return TweenManager.Add(t);
        }
        static TweenerCore<Color, Color, ColorOptions> Col(DOGetter<Color> g, DOSetter<Color> s, Color end, float duration, object target, bool alphaOnly)
        {
            var t = new TweenerCore<Color, Color, ColorOptions>(ColorPlugin.Instance, g, s, end, duration, target);
            t.plugOptions.alphaOnly = alphaOnly;
            return TweenManager.Add(t);
        }
        // Random offsets within strength: each direction turns back from the previous one by up to `randomness` degrees,
        // fading to zero when fadeOut; the last offset is zero.
        static Tweener Shake(DOGetter<Vector3> g, DOSetter<Vector3> s, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut, object target)
        {
            int count = Mathf.Max(2, (int)(vibrato * duration));
            var offsets = new Vector3[count];
            var dir = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
            dir = dir.sqrMagnitude < 1e-6f ? Vector3.up : dir.normalized;
            for (int i = 0; i < count - 1; i++)
            {
                if (i > 0)
                {
                    var axis = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
                    dir = Quaternion.AngleAxis(Random.Range(-randomness, randomness), axis.sqrMagnitude < 1e-6f ? Vector3.forward : axis.normalized) * -dir;
                }
                float fade = fadeOut ? (count - 1 - i) / (float)(count - 1) : 1f;
                offsets[i] = new Vector3(dir.x * strength.x, dir.y * strength.y, dir.z * strength.z) * fade;
            }
            var t = new TweenerCore<Vector3, Vector3[], Vector3ArrayOptions>(Vector3ArrayPlugin.Instance, g, s, offsets, duration, target);
            t.plugOptions.snapping = snapping;
            t.easeType = Ease.Linear;
            return TweenManager.Add(t);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(() => target.position, v => target.position = v, endValue, duration, target, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        { return V3(() => target.position, v => target.position = v, new Vector3(0f, endValue, 0f), duration, target, snapping, AxisConstraint.Y); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(() => target.localPosition, v => target.localPosition = v, endValue, duration, target, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        { return V3(() => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, target, snapping, AxisConstraint.Y); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        { return V3(() => target.localScale, v => target.localScale = v, endValue, duration, target, false); }
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return Rot(() => target.rotation, q => target.rotation = q, endValue, duration, target, mode); }
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return Rot(() => target.localRotation, q => target.localRotation = q, endValue, duration, target, mode); }
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        { return Shake(() => target.position, v => target.position = v, duration, strength, vibrato, randomness, snapping, fadeOut, target); }
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        { return Shake(() => target.localScale, v => target.localScale = v, duration, strength, vibrato, randomness, false, fadeOut, target); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(() => target.anchoredPosition3D, v => target.anchoredPosition3D = v, endValue, duration, target, snapping); }

        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
        { return TweenManager.Add(new TweenerCore<float, float, FloatOptions>(FloatPlugin.Instance, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration, target)); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
        { return Col(() => target.color, c => target.color = c, endValue, duration, target, false); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        { return Col(() => target.color, c => target.color = c, endValue, duration, target, false); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        { return Col(() => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, target, true); }
        public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            var t = new TweenerCore<string, string, StringOptions>(StringPlugin.Instance, () => target.text, s => target.text = s, endValue, duration, target);
            t.plugOptions.richTextEnabled = richTextEnabled;
            t.plugOptions.scrambleMode = scrambleMode;
            t.plugOptions.scrambleChars = scrambleChars;
            return TweenManager.Add(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t) where T : Tween { return t.SetAutoKill(true); }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null && t.active) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null && t.active) t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null && t.active) t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null && t.active && !t.startupDone) t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { if (t != null && t.active && !t.startupDone) t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null && t.active) t.easeType = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { if (t != null && t.active) { t.easeType = ease; t.easeOvershoot = overshoot; } return t; }
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { if (t != null && t.active) { t.easeType = ease; t.easeOvershoot = amplitude; t.easePeriod = period; } return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null && t.active) t.unscaled = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { return t.SetUpdate(isIndependentUpdate); }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && t.active && !t.startupDone) t.delay = delay; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { return t.SetRelative(true); }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { if (t != null && t.active && !t.startupDone) t.isRelative = isRelative; return t; }
        public static T From<T>(this T t, bool isRelative = false) where T : Tweener
        {
            if (t == null || !t.active || t.startupDone) return t;
            try { t.SetFrom(isRelative); } catch (System.Exception) { TweenManager.KillQuietly(t); }
            return t;
        }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onKill = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t) { if (t != null) TweenManager.Complete(t); }
        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (t == null || !t.active || !TweenManager.DoStartup(t)) return;
            t.isPlaying = andPlay;
            TweenManager.Goto(t, to, false);
            if (t.active && andPlay && !t.isComplete) t.isPlaying = true;
        }
        public static void Kill(this Tween t, bool complete = false) { if (t != null) TweenManager.Kill(t, complete); }
        public static T Pause<T>(this T t) where T : Tween { if (t != null && t.active) t.isPlaying = false; return t; }
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active) t.isPlaying = true; return t; }
        public static void PlayBackwards(this Tween t) { if (t != null && t.active) { t.isBackwards = true; t.isPlaying = true; } }
        public static void PlayForward(this Tween t) { if (t != null && t.active) { t.isBackwards = false; t.isPlaying = true; } }
        public static void TogglePause(this Tween t) { if (t != null && t.active) t.isPlaying = !t.isPlaying; }
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f) { if (t != null) TweenManager.Restart(t, includeDelay, changeDelayTo); }
        public static void Rewind(this Tween t, bool includeDelay = true) { if (t != null) TweenManager.Rewind(t, includeDelay); }
        public static bool IsActive(this Tween t) { return t != null && t.active; }
        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.isPlaying; }
        public static bool IsComplete(this Tween t) { return t != null && t.active && t.isComplete; }
    }
}
