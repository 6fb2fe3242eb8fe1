// Stand-in for the DOTween plug-in: value plug-ins (float, Vector3, rotation, Color, string, shake waypoints) and their options.
using System;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// Empty in this stub, unlike DOTween's FloatOptions, which carries a snapping flag.
    /// </summary>
    public struct FloatOptions { }
    /// <summary>
    /// Holds only axisConstraint in this stub, while DOTween's VectorOptions also carries snapping.
    /// </summary>
    public struct VectorOptions { public AxisConstraint axisConstraint; }
    /// <summary>
    /// Empty in this stub, while DOTween's QuaternionOptions carries the rotate mode among other
    /// settings.
    /// </summary>
    public struct QuaternionOptions { }
    public struct ColorOptions { public bool alphaOnly; }
    /// <summary>
    /// Empty in this stub, while DOTween's StringOptions carries richTextEnabled and scramble
    /// settings.
    /// </summary>
    public struct StringOptions { }
    /// <summary>
    /// Empty in this stub, while DOTween's Vector3ArrayOptions carries a duration for each point,
    /// where this stub gives every point an equal share of the time.
    /// </summary>
    public struct Vector3ArrayOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>
    /// Empty in this stub, unlike DOTween's ControlPoint, which holds two control vectors.
    /// </summary>
    public struct ControlPoint
    {
    }
}

namespace DG.Tweening.Plugins.Core
{
    public abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);
        public abstract void SetChangeValue(TweenerCore<T1, T2, TPlugOptions> t);
        public abstract void EvaluateAndApply(TweenerCore<T1, T2, TPlugOptions> t, float eased);
    }
}

namespace DG.Tweening.Plugins
{
    public sealed class FloatPlugin : ABSTweenPlugin<float, float, FloatOptions>
    {
        public static readonly FloatPlugin Instance = new FloatPlugin();
        public override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) { return value; }
        public override void SetChangeValue(TweenerCore<float, float, FloatOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(TweenerCore<float, float, FloatOptions> t, float eased)
        {
            t.setter(t.startValue + t.changeValue * eased);
        }
    }

    public sealed class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
    {
        public static readonly Vector3Plugin Instance = new Vector3Plugin();
        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) { return value; }
        public override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t)
        {
            var c = t.endValue - t.startValue;
            if (t.plugOptions.axisConstraint == AxisConstraint.Y) c = new Vector3(0f, c.y, 0f);
            t.changeValue = c;
        }
        public override void EvaluateAndApply(TweenerCore<Vector3, Vector3, VectorOptions> t, float eased)
        {
            Vector3 v = t.startValue + t.changeValue * eased;
            if (t.plugOptions.axisConstraint == AxisConstraint.Y)
            {
                Vector3 cur = t.getter();
                cur.y = v.y;
                v = cur;
            }
            t.setter(v);
        }
    }

    // Rotations tween Euler angles; Fast takes the shortest way per axis.
    public sealed class QuaternionPlugin : ABSTweenPlugin<Quaternion, Vector3, QuaternionOptions>
    {
        public static readonly QuaternionPlugin Instance = new QuaternionPlugin();
        public override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value) { return value.eulerAngles; }
        public override void SetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
        {
            Vector3 c = t.endValue - t.startValue;
            t.changeValue = new Vector3(Shortest(c.x), Shortest(c.y), Shortest(c.z));
        }
        static float Shortest(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }
        public override void EvaluateAndApply(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float eased)
        {
            t.setter(Quaternion.Euler(t.startValue + t.changeValue * eased));
        }
    }

    public sealed class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
    {
        public static readonly ColorPlugin Instance = new ColorPlugin();
        public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) { return value; }
        public override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(TweenerCore<Color, Color, ColorOptions> t, float eased)
        {
            Color v = t.startValue + t.changeValue * eased;
            if (t.plugOptions.alphaOnly) { Color cur = t.getter(); cur.a = v.a; v = cur; }
            t.setter(v);
        }
    }

    // Typewriter: reveals the end string's characters over time (rich-text tags count as no characters);
    // characters of the start string beyond the revealed part stay until overwritten (a longer start shrinks away).
    public sealed class StringPlugin : ABSTweenPlugin<string, string, StringOptions>
    {
        public static readonly StringPlugin Instance = new StringPlugin();
        public override string ConvertToStartValue(TweenerCore<string, string, StringOptions> t, string value) { return value ?? ""; }
        public override void SetChangeValue(TweenerCore<string, string, StringOptions> t) { t.endValue = t.endValue ?? ""; t.changeValue = t.endValue; }
        public override void EvaluateAndApply(TweenerCore<string, string, StringOptions> t, float eased)
        {
            string end = t.endValue ?? "", start = t.startValue ?? "";
            int visible = VisibleLength(end);
            int n = Mathf.Clamp((int)Math.Round(visible * eased), 0, visible);
            var sb = new StringBuilder();
            int shown = 0;
            for (int i = 0; i < end.Length; i++)
            {
                int close = end[i] == '<' ? end.IndexOf('>', i) : -1;
                if (close > i) { sb.Append(end, i, close - i + 1); i = close; continue; }
                if (shown < n) { sb.Append(end[i]); shown++; }
            }
            int keep = start.Length > visible ? start.Length - (int)Math.Round((start.Length - visible) * eased) : start.Length;
            if (keep > n && start.IndexOf('<') < 0) sb.Append(start, n, keep - n);
            t.setter(sb.ToString());
        }
        static int VisibleLength(string s)
        {
            int count = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int close = s[i] == '<' ? s.IndexOf('>', i) : -1;
                if (close > i) { i = close; continue; }
                count++;
            }
            return count;
        }
    }

    // Shakes: the end value holds offsets from the start; the last offset is zero, so the shake ends where it began.
    public sealed class Vector3ArrayPlugin : ABSTweenPlugin<Vector3, Vector3[], Vector3ArrayOptions>
    {
        public static readonly Vector3ArrayPlugin Instance = new Vector3ArrayPlugin();
        public override Vector3[] ConvertToStartValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, Vector3 value) { return new[] { value }; }
        public override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t)
        {
            var points = new Vector3[t.endValue.Length];
            for (int i = 0; i < points.Length; i++) points[i] = t.startValue[0] + t.endValue[i];
            t.changeValue = points;
        }
        public override void EvaluateAndApply(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, float eased)
        {
            var points = t.changeValue;
            Vector3 v;
            if (points.Length == 0) v = t.startValue[0];
            else
            {
                float seg = Mathf.Clamp01(eased) * points.Length;
                int i = Math.Min((int)seg, points.Length - 1);
                Vector3 a = i == 0 ? t.startValue[0] : points[i - 1], b = points[i];
                v = a + (b - a) * (seg - i);
            }
            t.setter(v);
        }
    }
}
