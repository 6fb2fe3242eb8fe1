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
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float duration, object target, AxisConstraint axis = AxisConstraint.None)
        {
            var t = new TweenerCore<Vector3, Vector3, VectorOptions>(Vector3Plugin.Instance, g, s, end, duration, target);
            t.plugOptions.axisConstraint = axis;
            return TweenManager.Add(t);
        }
        static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rot(DOGetter<Quaternion> g, DOSetter<Quaternion> s, Vector3 end, float duration, object target)
        {
            return TweenManager.Add(new TweenerCore<Quaternion, Vector3, QuaternionOptions>(QuaternionPlugin.Instance, g, s, end, duration, target));
        }
        static TweenerCore<Color, Color, ColorOptions> Col(DOGetter<Color> g, DOSetter<Color> s, Color end, float duration, object target, bool alphaOnly)
        {
            var t = new TweenerCore<Color, Color, ColorOptions>(ColorPlugin.Instance, g, s, end, duration, target);
            t.plugOptions.alphaOnly = alphaOnly;
            return TweenManager.Add(t);
        }
        // Random offsets within strength: each direction turns back from the previous one by up to `randomness` degrees,
        // fading to zero; the last offset is zero.
        static Tweener Shake(DOGetter<Vector3> g, DOSetter<Vector3> s, float duration, Vector3 strength, int vibrato, float randomness, object target)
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
                float fade = (count - 1 - i) / (float)(count - 1);
                offsets[i] = new Vector3(dir.x * strength.x, dir.y * strength.y, dir.z * strength.z) * fade;
            }
            var t = new TweenerCore<Vector3, Vector3[], Vector3ArrayOptions>(Vector3ArrayPlugin.Instance, g, s, offsets, duration, target);
            t.easeType = Ease.Linear;
            return TweenManager.Add(t);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration)
        { return V3(() => target.position, v => target.position = v, endValue, duration, target); }
        /// <summary>
        /// snapping is ignored in this stub, unlike DOTween, which rounds the tweened values to
        /// whole numbers when it is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping)
        { return V3(() => target.position, v => target.position = v, new Vector3(0f, endValue, 0f), duration, target, AxisConstraint.Y); }
        /// <summary>
        /// As in DOMoveY, snapping is ignored in this stub.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(() => target.localPosition, v => target.localPosition = v, endValue, duration, target); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration)
        { return V3(() => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, target, AxisConstraint.Y); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        { return V3(() => target.localScale, v => target.localScale = v, endValue, duration, target); }
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration)
        { return Rot(() => target.rotation, q => target.rotation = q, endValue, duration, target); }
        /// <summary>
        /// mode is ignored in this stub, so every rotation takes the shortest way per axis, unlike
        /// DOTween, which also honours FastBeyond360, WorldAxisAdd and LocalAxisAdd.
        /// </summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return Rot(() => target.localRotation, q => target.localRotation = q, endValue, duration, target); }
        /// <summary>
        /// snapping and fadeOut are ignored in this stub, so the shake always fades to zero, while
        /// DOTween fades it only when fadeOut is true and rounds values when snapping is true.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        { return Shake(() => target.position, v => target.position = v, duration, strength, vibrato, randomness, target); }
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength)
        { return Shake(() => target.localScale, v => target.localScale = v, duration, strength, 10, 90f, target); }
        /// <summary>
        /// snapping is ignored in this stub, as in DOMoveY.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(() => target.anchoredPosition3D, v => target.anchoredPosition3D = v, endValue, duration, target); }

        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
        { return TweenManager.Add(new TweenerCore<float, float, FloatOptions>(FloatPlugin.Instance, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration, target)); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
        { return Col(() => target.color, c => target.color = c, endValue, duration, target, false); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        { return Col(() => target.color, c => target.color = c, endValue, duration, target, false); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        { return Col(() => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, target, true); }
        // Kills this target's tweens; with complete they jump to their end first.
        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot())
                if (t.active && ReferenceEquals(t.target, target)) { if (complete && TweenManager.DoStartup(t)) TweenManager.Goto(t, t.duration); TweenManager.Kill(t); n++; }
            return n;
        }
        /// <summary>
        /// richTextEnabled is ignored in this stub, so tags are always shown whole, while DOTween
        /// treats them as plain characters when it is false.
        /// </summary>
        public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration, bool richTextEnabled)
        {
            return TweenManager.Add(new TweenerCore<string, string, StringOptions>(StringPlugin.Instance, () => target.text, s => target.text = s, endValue, duration, target));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null && t.active) t.autoKill = autoKillOnCompletion; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onStart = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// complete is ignored in this stub, unlike DOTween, which first sends the tween to its end
        /// when it is true.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false) { if (t != null) TweenManager.Kill(t); }
        public static T Pause<T>(this T t) where T : Tween { if (t != null && t.active) t.isPlaying = false; return t; }
        public static void PlayBackwards(this Tween t) { if (t != null && t.active) { t.isBackwards = true; t.isPlaying = true; } }
        public static void PlayForward(this Tween t) { if (t != null && t.active) { t.isBackwards = false; t.isPlaying = true; } }
        /// <summary>
        /// includeDelay and changeDelayTo are ignored in this stub, unlike DOTween, which honours
        /// them.
        /// </summary>
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f) { if (t != null) TweenManager.Restart(t); }
        public static void Rewind(this Tween t) { if (t != null) TweenManager.Rewind(t); }
        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.isPlaying; }
    }
}
