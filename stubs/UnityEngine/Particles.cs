// Stand-in for the Unity engine: ParticleSystem (play state, emission and particle count over time, modules) and ParticleSystemRenderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        [Serializable]
        public struct MinMaxCurve
        {
            ParticleSystemCurveMode m_Mode;
            float m_ConstantMin, m_ConstantMax;
            public MinMaxCurve(float constant) { m_Mode = ParticleSystemCurveMode.Constant; m_ConstantMin = m_ConstantMax = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
            public float constant { get { return m_ConstantMax; } set { m_ConstantMax = value; } }
            /// <summary>
            /// The Curve and TwoCurves modes give the constant maximum here, where Unity would
            /// evaluate the curves at the given time.
            /// </summary>
            public float Evaluate(float time, float lerpFactor)
            {
                switch (m_Mode)
                {
                    case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(m_ConstantMin, m_ConstantMax, lerpFactor);
                    default: return m_ConstantMax;
                }
            }
        }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve startDelay { get { return ps.m_StartDelay; } set { ps.m_StartDelay = value; } }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public float angle { get { return ps.m_Angle; } set { ps.m_Angle = Mathf.Clamp(value, 0f, 90f); } }
        }

        // settings (copied by Instantiate)
        float m_Duration = 5f;
        bool m_Loop = true, m_Unscaled, m_PlayOnAwake = true, m_EmissionEnabled = true;
        MinMaxCurve m_StartDelay = 0f, m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_Rate = 10f;
        float m_SimSpeed = 1f;
        int m_MaxParticles = 1000;
        float m_Angle = 25f;

        // playback (not copied)
        [NonSerialized] bool playing, paused, emitting;
        [NonSerialized] float t, delayLeft, emitCarry;
        /// <summary>
        /// Each particle is only its remaining lifetime; start speed, start size and shape angle
        /// are stored but never move or size anything, unlike Unity's simulation.
        /// </summary>
        [NonSerialized] List<float> lives = new List<float>();

        public MainModule main { get { return new MainModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }

        public bool isPlaying { get { return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public float time { get { return t; } set { t = Mathf.Clamp(value, 0f, m_Duration); } }

        // obsolete direct properties
        [Obsolete] public float startDelay { get { return m_StartDelay.constant; } set { m_StartDelay = value; } }
        [Obsolete] public float startLifetime { get { return m_StartLifetime.constant; } set { m_StartLifetime = value; } }
        [Obsolete] public float startSpeed { get { return m_StartSpeed.constant; } set { m_StartSpeed = value; } }
        [Obsolete] public float startSize { get { return m_StartSize.constant; } set { m_StartSize = value; } }
        [Obsolete] public float emissionRate { get { return m_Rate.constant; } set { m_Rate = value; } }

        IEnumerable<ParticleSystem> All(bool withChildren)
        {
            if (!withChildren || go == null) return new[] { this };
            return go.GetComponentsInChildren<ParticleSystem>(true);
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (var p in All(withChildren)) p.PlayOne(); }
        void PlayOne()
        {
            if (paused) { paused = false; return; }
            if (playing && emitting) return;
            if (!playing) { t = 0f; emitCarry = 0f; delayLeft = m_StartDelay.Evaluate(0f, Random.value); }
            playing = true; emitting = true;
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var p in All(withChildren))
            {
                p.emitting = false; p.paused = false;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear || p.lives.Count == 0) p.Halt();
            }
        }
        void Halt() { playing = false; emitting = false; paused = false; lives.Clear(); t = 0f; }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (var p in All(withChildren)) if (p.playing) p.paused = true; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (var p in All(withChildren)) p.lives.Clear(); }
        public void Simulate(float t) { Simulate(t, true, true, true); }
        /// <summary>
        /// The fixedTimeStep argument is ignored: time always advances in 0.02 s steps, whereas
        /// Unity uses Time.fixedDeltaTime steps only when fixedTimeStep is true.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            foreach (var p in All(withChildren))
            {
                if (restart) { p.Halt(); p.PlayOne(); }
                else if (!p.playing) p.PlayOne();
                p.paused = false;
                float left = t;
                while (left > 1e-6f) { float step = Math.Min(left, 0.02f); p.Advance(step); left -= step; }
                p.playing = true; p.paused = true;
            }
        }

        float Norm { get { return m_Duration > 0f ? Mathf.Clamp01(t / m_Duration) : 0f; } }

        void Advance(float dt)
        {
            if (!playing || paused || dt <= 0f) return;
            for (int i = lives.Count - 1; i >= 0; i--) { lives[i] -= dt; if (lives[i] <= 0f) lives.RemoveAt(i); }
            if (emitting)
            {
                if (delayLeft > 0f) { delayLeft -= dt; if (delayLeft > 0f) return; dt = -delayLeft; delayLeft = 0f; }
                if (m_EmissionEnabled)
                {
                    emitCarry += m_Rate.Evaluate(Norm, Random.value) * dt;
                    int n = (int)emitCarry;
                    emitCarry -= n;
                    for (int i = 0; i < n && lives.Count < m_MaxParticles; i++) lives.Add(m_StartLifetime.Evaluate(Norm, Random.value));
                }
                t += dt;
                if (t >= m_Duration)
                {
                    if (m_Loop) t = m_Duration > 0f ? t % m_Duration : 0f;
                    else { t = m_Duration; emitting = false; }
                }
            }
            if (!emitting && lives.Count == 0) { playing = false; t = 0f; }
        }

        internal override void EngineEnable() { if (m_PlayOnAwake) Play(false); }
        internal override void EngineDisable() { Halt(); }
        internal override void EngineUpdate() { Advance((m_Unscaled ? Time.unscaledDeltaTime : Time.deltaTime) * m_SimSpeed); }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Default-Particle", "Particles/Alpha Blended Premultiply"); }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
    }
}
