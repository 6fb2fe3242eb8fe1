// Stand-in for the DOTween plug-in: value plug-ins (float, Vector3, rotation, Color, string, shake waypoints) and their options.
using System;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { public bool snapping; }
    public struct VectorOptions { public AxisConstraint axisConstraint; public bool snapping; }
    public struct QuaternionOptions { public RotateMode rotateMode; }
    public struct ColorOptions { public bool alphaOnly; }
    public struct StringOptions { public bool richTextEnabled; public ScrambleMode scrambleMode; public string scrambleChars; }
    public struct Vector3ArrayOptions { public bool snapping; }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public struct ControlPoint
    {
        public Vector3 a, b;
        public ControlPoint(Vector3 a, Vector3 b) { this.a = a; this.b = b; }
    }
}

namespace DG.Tweening.Plugins.Core
{
    public abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);
        public abstract void SetRelativeEndValue(TweenerCore<T1, T2, TPlugOptions> t);
        public abstract void SetChangeValue(TweenerCore<T1, T2, TPlugOptions> t);
        public abstract void EvaluateAndApply(TweenerCore<T1, T2, TPlugOptions> t, float eased, int increments);
    }
}

namespace DG.Tweening.Plugins
{
    public sealed class FloatPlugin : ABSTweenPlugin<float, float, FloatOptions>
    {
        public static readonly FloatPlugin Instance = new FloatPlugin();
        public override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) { return value; }
        public override void SetRelativeEndValue(TweenerCore<float, float, FloatOptions> t) { t.endValue += t.startValue; }
        public override void SetChangeValue(TweenerCore<float, float, FloatOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(TweenerCore<float, float, FloatOptions> t, float eased, int increments)
        {
            float v = t.startValue + t.changeValue * (increments + eased);
            t.setter(t.plugOptions.snapping ? (float)Math.Round(v) : v);
        }
    }

    public sealed class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
    {
        public static readonly Vector3Plugin Instance = new Vector3Plugin();
        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) { return value; }
        public override void SetRelativeEndValue(TweenerCore<Vector3, Vector3, VectorOptions> t) { t.endValue += t.startValue; }
        public override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t)
        {
            var c = t.endValue - t.startValue;
            switch (t.plugOptions.axisConstraint)
            {
                case AxisConstraint.X: c = new Vector3(c.x, 0f, 0f); break;
                case AxisConstraint.Y: c = new Vector3(0f, c.y, 0f); break;
                case AxisConstraint.Z: c = new Vector3(0f, 0f, c.z); break;
            }
            t.changeValue = c;
        }
        public override void EvaluateAndApply(TweenerCore<Vector3, Vector3, VectorOptions> t, float eased, int increments)
        {
            Vector3 v = t.startValue + t.changeValue * (increments + eased);
            if (t.plugOptions.axisConstraint != AxisConstraint.None)
            {
                Vector3 cur = t.getter();
                if (t.plugOptions.axisConstraint == AxisConstraint.X) cur.x = v.x;
                else if (t.plugOptions.axisConstraint == AxisConstraint.Y) cur.y = v.y;
                else if (t.plugOptions.axisConstraint == AxisConstraint.Z) cur.z = v.z;
                v = cur;
            }
            if (t.plugOptions.snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
            t.setter(v);
        }
    }

    // Rotations tween Euler angles; Fast takes the shortest way per axis, FastBeyond360 the full turn.
    public sealed class QuaternionPlugin : ABSTweenPlugin<Quaternion, Vector3, QuaternionOptions>
    {
        public static readonly QuaternionPlugin Instance = new QuaternionPlugin();
        public override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value) { return value.eulerAngles; }
        public override void SetRelativeEndValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t) { t.endValue += t.startValue; }
        public override void SetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
        {
            var mode = t.plugOptions.rotateMode;
            if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd) { t.changeValue = t.endValue; return; }
            Vector3 c = t.endValue - t.startValue;
            if (mode == RotateMode.Fast) c = new Vector3(Shortest(c.x), Shortest(c.y), Shortest(c.z));
            t.changeValue = c;
        }
        static float Shortest(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }
        public override void EvaluateAndApply(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float eased, int increments)
        {
            Vector3 step = t.changeValue * (increments + eased);
            switch (t.plugOptions.rotateMode)
            {
                case RotateMode.WorldAxisAdd: t.setter(Quaternion.Euler(step) * Quaternion.Euler(t.startValue)); break;
                case RotateMode.LocalAxisAdd: t.setter(Quaternion.Euler(t.startValue) * Quaternion.Euler(step)); break;
                default: t.setter(Quaternion.Euler(t.startValue + step)); break;
            }
        }
    }

    public sealed class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
    {
        public static readonly ColorPlugin Instance = new ColorPlugin();
        public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) { return value; }
        public override void SetRelativeEndValue(TweenerCore<Color, Color, ColorOptions> t) { t.endValue += t.startValue; }
        public override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(TweenerCore<Color, Color, ColorOptions> t, float eased, int increments)
        {
            Color v = t.startValue + t.changeValue * (increments + eased);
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
        public override void SetRelativeEndValue(TweenerCore<string, string, StringOptions> t) { t.endValue = t.startValue + t.endValue; }
        public override void SetChangeValue(TweenerCore<string, string, StringOptions> t) { t.endValue = t.endValue ?? ""; t.changeValue = t.endValue; }
        public override void EvaluateAndApply(TweenerCore<string, string, StringOptions> t, float eased, int increments)
        {
            string end = t.endValue ?? "", start = t.startValue ?? "";
            bool rich = t.plugOptions.richTextEnabled;
            int visible = rich ? VisibleLength(end) : end.Length;
            int n = Mathf.Clamp((int)Math.Round(visible * eased), 0, visible);
            var sb = new StringBuilder();
            if (!rich) sb.Append(end, 0, n);
            else
            {
                int shown = 0;
                for (int i = 0; i < end.Length; i++)
                {
                    int close = end[i] == '<' ? end.IndexOf('>', i) : -1;
                    if (close > i) { sb.Append(end, i, close - i + 1); i = close; continue; }
                    if (shown < n) { sb.Append(end[i]); shown++; }
                }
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
        public override void SetRelativeEndValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t) { }
        public override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t)
        {
            var points = new Vector3[t.endValue.Length];
            for (int i = 0; i < points.Length; i++) points[i] = t.startValue[0] + t.endValue[i];
            t.changeValue = points;
        }
        public override void EvaluateAndApply(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, float eased, int increments)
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
            if (t.plugOptions.snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
            t.setter(v);
        }
    }
}
