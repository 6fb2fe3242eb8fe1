// Stand-in for the Unity engine: Gradient, GradientColorKey, GradientAlphaKey (plain math, no Unity code).
using System;

namespace UnityEngine
{
    public enum GradientMode { Blend = 0, Fixed = 1 }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        private GradientColorKey[] m_ColorKeys;
        private GradientAlphaKey[] m_AlphaKeys;

        public GradientMode mode = GradientMode.Blend;

        public Gradient()
        {
            m_ColorKeys = new[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
            m_AlphaKeys = new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        }

        public GradientColorKey[] colorKeys
        {
            get { return (GradientColorKey[])m_ColorKeys.Clone(); }
            set { m_ColorKeys = SortColor(value); }
        }

        public GradientAlphaKey[] alphaKeys
        {
            get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); }
            set { m_AlphaKeys = SortAlpha(value); }
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = SortColor(colorKeys);
            m_AlphaKeys = SortAlpha(alphaKeys);
        }

        private static GradientColorKey[] SortColor(GradientColorKey[] keys)
        {
            var copy = keys == null ? new GradientColorKey[0] : (GradientColorKey[])keys.Clone();
            var times = new float[copy.Length];
            for (int i = 0; i < copy.Length; i++) times[i] = copy[i].time;
            Array.Sort(times, copy);
            return copy;
        }

        private static GradientAlphaKey[] SortAlpha(GradientAlphaKey[] keys)
        {
            var copy = keys == null ? new GradientAlphaKey[0] : (GradientAlphaKey[])keys.Clone();
            var times = new float[copy.Length];
            for (int i = 0; i < copy.Length; i++) times[i] = copy[i].time;
            Array.Sort(times, copy);
            return copy;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            int n = m_ColorKeys.Length;
            if (n > 0)
            {
                int i = FindSegment(n, k => m_ColorKeys[k].time, time);
                if (i < 0) c = m_ColorKeys[0].color;
                else if (i >= n - 1) c = m_ColorKeys[n - 1].color;
                else if (mode == GradientMode.Fixed) c = time <= m_ColorKeys[i].time ? m_ColorKeys[i].color : m_ColorKeys[i + 1].color;
                else
                {
                    float t = Mathf.InverseLerp(m_ColorKeys[i].time, m_ColorKeys[i + 1].time, time);
                    c = Color.LerpUnclamped(m_ColorKeys[i].color, m_ColorKeys[i + 1].color, t);
                }
            }
            float alpha = 1f;
            int m = m_AlphaKeys.Length;
            if (m > 0)
            {
                int i = FindSegment(m, k => m_AlphaKeys[k].time, time);
                if (i < 0) alpha = m_AlphaKeys[0].alpha;
                else if (i >= m - 1) alpha = m_AlphaKeys[m - 1].alpha;
                else if (mode == GradientMode.Fixed) alpha = time <= m_AlphaKeys[i].time ? m_AlphaKeys[i].alpha : m_AlphaKeys[i + 1].alpha;
                else
                {
                    float t = Mathf.InverseLerp(m_AlphaKeys[i].time, m_AlphaKeys[i + 1].time, time);
                    alpha = Mathf.LerpUnclamped(m_AlphaKeys[i].alpha, m_AlphaKeys[i + 1].alpha, t);
                }
            }
            c.a = alpha;
            return c;
        }

        private static int FindSegment(int count, Func<int, float> timeOf, float time)
        {
            if (time <= timeOf(0)) return -1;
            if (time >= timeOf(count - 1)) return count - 1;
            int i = 0;
            while (i < count - 2 && time >= timeOf(i + 1)) i++;
            return i;
        }
    }
}
