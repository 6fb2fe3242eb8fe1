// Stand-in for the Unity engine: Keyframe, AnimationCurve and WrapMode (plain math, no Unity code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public struct Keyframe
    {
        private float m_Time;
        private float m_Value;
        private float m_InTangent;
        private float m_OutTangent;
        private int m_TangentMode;

        public Keyframe(float time, float value)
        {
            m_Time = time; m_Value = value; m_InTangent = 0f; m_OutTangent = 0f; m_TangentMode = 0;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent; m_TangentMode = 0;
        }

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float value { get { return m_Value; } set { m_Value = value; } }
        public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
        public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
        public int tangentMode { get { return m_TangentMode; } set { m_TangentMode = value; } }
    }

    [Serializable]
    public class AnimationCurve
    {
        private readonly List<Keyframe> m_Keys = new List<Keyframe>();

        public WrapMode preWrapMode = WrapMode.ClampForever;
        public WrapMode postWrapMode = WrapMode.ClampForever;

        public AnimationCurve() { }

        public AnimationCurve(params Keyframe[] keys)
        {
            if (keys != null) SetKeys(keys);
        }

        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set { SetKeys(value); }
        }

        public int length { get { return m_Keys.Count; } }

        public Keyframe this[int index] { get { return m_Keys[index]; } }

        private void SetKeys(Keyframe[] keys)
        {
            m_Keys.Clear();
            if (keys != null) m_Keys.AddRange(keys);
            Sort();
        }

        private void Sort()
        {
            var sorted = new List<Keyframe>(m_Keys);
            var order = new int[sorted.Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            Array.Sort(order, (a, b) =>
            {
                int c = sorted[a].time.CompareTo(sorted[b].time);
                return c != 0 ? c : a.CompareTo(b);
            });
            m_Keys.Clear();
            foreach (int i in order) m_Keys.Add(sorted[i]);
        }

        private int IndexOfTime(float time)
        {
            for (int i = 0; i < m_Keys.Count; i++) if (m_Keys[i].time == time) return i;
            return -1;
        }

        private int Insert(Keyframe key)
        {
            if (IndexOfTime(key.time) != -1) return -1;
            int index = 0;
            while (index < m_Keys.Count && m_Keys[index].time < key.time) index++;
            m_Keys.Insert(index, key);
            return index;
        }

        public int AddKey(float time, float value)
        {
            int index = Insert(new Keyframe(time, value));
            if (index != -1) SmoothTangents(index, 0f);
            return index;
        }

        public int AddKey(Keyframe key) { return Insert(key); }

        public int MoveKey(int index, Keyframe key)
        {
            if (index < 0 || index >= m_Keys.Count) throw new ArgumentOutOfRangeException("index");
            Keyframe old = m_Keys[index];
            m_Keys.RemoveAt(index);
            if (IndexOfTime(key.time) != -1) key.time = old.time;
            int newIndex = Insert(key);
            if (newIndex == -1)
            {
                m_Keys.Insert(index, old);
                return index;
            }
            return newIndex;
        }

        public void RemoveKey(int index)
        {
            if (index < 0 || index >= m_Keys.Count) throw new ArgumentOutOfRangeException("index");
            m_Keys.RemoveAt(index);
        }

        public void SmoothTangents(int index, float weight)
        {
            if (index < 0 || index >= m_Keys.Count || m_Keys.Count < 2) return;
            Keyframe key = m_Keys[index];
            float slope;
            if (index == 0)
                slope = SafeDiv(m_Keys[1].value - key.value, m_Keys[1].time - key.time);
            else if (index == m_Keys.Count - 1)
                slope = SafeDiv(key.value - m_Keys[index - 1].value, key.time - m_Keys[index - 1].time);
            else
            {
                Keyframe prev = m_Keys[index - 1], next = m_Keys[index + 1];
                float m1 = SafeDiv(key.value - prev.value, key.time - prev.time);
                float m2 = SafeDiv(next.value - key.value, next.time - key.time);
                slope = (1f + weight) * 0.5f * m1 + (1f - weight) * 0.5f * m2;
            }
            key.inTangent = slope;
            key.outTangent = slope;
            m_Keys[index] = key;
        }

        private static float SafeDiv(float y, float x) { return Math.Abs(x) > 1e-12f ? y / x : 0f; }

        public float Evaluate(float time)
        {
            int count = m_Keys.Count;
            if (count == 0) return 0f;
            if (count == 1) return m_Keys[0].value;
            float start = m_Keys[0].time, end = m_Keys[count - 1].time;
            float span = end - start;
            if (time < start) time = Wrap(time, start, span, preWrapMode);
            else if (time > end) time = Wrap(time, start, span, postWrapMode);
            if (time <= start) return m_Keys[0].value;
            if (time >= end) return m_Keys[count - 1].value;
            int i = 0;
            while (i < count - 2 && time >= m_Keys[i + 1].time) i++;
            return Hermite(m_Keys[i], m_Keys[i + 1], time);
        }

        private static float Wrap(float time, float start, float span, WrapMode mode)
        {
            if (span <= 0f) return start;
            if (mode == WrapMode.Loop) return start + Mathf.Repeat(time - start, span);
            if (mode == WrapMode.PingPong) return start + Mathf.PingPong(time - start, span);
            return time;
        }

        private static float Hermite(Keyframe k0, Keyframe k1, float time)
        {
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k0.value;
            float m0 = k0.outTangent, m1 = k1.inTangent;
            if (float.IsInfinity(m0) || float.IsInfinity(m1)) return k0.value;
            float t = (time - k0.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f;
            float h10 = t3 - 2f * t2 + t;
            float h01 = -2f * t3 + 3f * t2;
            float h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * m0 + h01 * k1.value + h11 * dt * m1;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return Linear(timeStart, value, timeEnd, value);
        }
    }
}
