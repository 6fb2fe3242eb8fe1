// Stand-in for the Unity engine: ParticleSystem (play state, emission and particle count over time, modules) and ParticleSystemRenderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
    public enum ParticleSystemShapeType
    {
        Sphere = 0, SphereShell = 1, Hemisphere = 2, HemisphereShell = 3, Cone = 4, Box = 5, Mesh = 6, ConeShell = 7, ConeVolume = 8, ConeVolumeShell = 9,
        Circle = 10, CircleEdge = 11, SingleSidedEdge = 12, MeshRenderer = 13, SkinnedMeshRenderer = 14, BoxShell = 15, BoxEdge = 16, Donut = 17
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        [Serializable]
        public struct MinMaxCurve
        {
            ParticleSystemCurveMode m_Mode;
            float m_CurveMultiplier, m_ConstantMin, m_ConstantMax;
            AnimationCurve m_CurveMin, m_CurveMax;
            public MinMaxCurve(float constant) { m_Mode = ParticleSystemCurveMode.Constant; m_ConstantMin = m_ConstantMax = constant; m_CurveMultiplier = 0f; m_CurveMin = m_CurveMax = null; }
            public MinMaxCurve(float min, float max) { m_Mode = ParticleSystemCurveMode.TwoConstants; m_ConstantMin = min; m_ConstantMax = max; m_CurveMultiplier = 0f; m_CurveMin = m_CurveMax = null; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) { m_Mode = ParticleSystemCurveMode.Curve; m_CurveMultiplier = multiplier; m_CurveMax = curve; m_CurveMin = null; m_ConstantMin = m_ConstantMax = 0f; }
            public MinMaxCurve(float multiplier, AnimationCurve min, AnimationCurve max) { m_Mode = ParticleSystemCurveMode.TwoCurves; m_CurveMultiplier = multiplier; m_CurveMin = min; m_CurveMax = max; m_ConstantMin = m_ConstantMax = 0f; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
            public ParticleSystemCurveMode mode { get { return m_Mode; } set { m_Mode = value; } }
            public float constant { get { return m_ConstantMax; } set { m_ConstantMax = value; } }
            public float constantMin { get { return m_ConstantMin; } set { m_ConstantMin = value; } }
            public float constantMax { get { return m_ConstantMax; } set { m_ConstantMax = value; } }
            public float curveMultiplier { get { return m_CurveMultiplier; } set { m_CurveMultiplier = value; } }
            public AnimationCurve curve { get { return m_CurveMax; } set { m_CurveMax = value; } }
            public AnimationCurve curveMin { get { return m_CurveMin; } set { m_CurveMin = value; } }
            public AnimationCurve curveMax { get { return m_CurveMax; } set { m_CurveMax = value; } }
            public float Evaluate(float time) { return Evaluate(time, 1f); }
            public float Evaluate(float time, float lerpFactor)
            {
                switch (m_Mode)
                {
                    case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(m_ConstantMin, m_ConstantMax, lerpFactor);
                    case ParticleSystemCurveMode.Curve: return m_CurveMax == null ? 0f : m_CurveMax.Evaluate(time) * m_CurveMultiplier;
                    case ParticleSystemCurveMode.TwoCurves:
                        return Mathf.Lerp(m_CurveMin == null ? 0f : m_CurveMin.Evaluate(time), m_CurveMax == null ? 0f : m_CurveMax.Evaluate(time), lerpFactor) * m_CurveMultiplier;
                    default: return m_ConstantMax;
                }
            }
            internal float multiplier
            {
                get { return m_Mode == ParticleSystemCurveMode.Constant || m_Mode == ParticleSystemCurveMode.TwoConstants ? m_ConstantMax : m_CurveMultiplier; }
                set { if (m_Mode == ParticleSystemCurveMode.Constant || m_Mode == ParticleSystemCurveMode.TwoConstants) m_ConstantMax = value; else m_CurveMultiplier = value; }
            }
        }

        [Serializable]
        public struct MinMaxGradient
        {
            ParticleSystemGradientMode m_Mode;
            Color m_ColorMin, m_ColorMax;
            Gradient m_GradientMin, m_GradientMax;
            public MinMaxGradient(Color color) { m_Mode = ParticleSystemGradientMode.Color; m_ColorMin = m_ColorMax = color; m_GradientMin = m_GradientMax = null; }
            public MinMaxGradient(Color min, Color max) { m_Mode = ParticleSystemGradientMode.TwoColors; m_ColorMin = min; m_ColorMax = max; m_GradientMin = m_GradientMax = null; }
            public MinMaxGradient(Gradient gradient) { m_Mode = ParticleSystemGradientMode.Gradient; m_GradientMax = gradient; m_GradientMin = null; m_ColorMin = m_ColorMax = Color.white; }
            public MinMaxGradient(Gradient min, Gradient max) { m_Mode = ParticleSystemGradientMode.TwoGradients; m_GradientMin = min; m_GradientMax = max; m_ColorMin = m_ColorMax = Color.white; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
            public static implicit operator MinMaxGradient(Gradient gradient) { return new MinMaxGradient(gradient); }
            public ParticleSystemGradientMode mode { get { return m_Mode; } set { m_Mode = value; } }
            public Color color { get { return m_ColorMax; } set { m_ColorMax = value; } }
            public Color colorMin { get { return m_ColorMin; } set { m_ColorMin = value; } }
            public Color colorMax { get { return m_ColorMax; } set { m_ColorMax = value; } }
            public Gradient gradient { get { return m_GradientMax; } set { m_GradientMax = value; } }
            public Gradient gradientMin { get { return m_GradientMin; } set { m_GradientMin = value; } }
            public Gradient gradientMax { get { return m_GradientMax; } set { m_GradientMax = value; } }
            public Color Evaluate(float time) { return Evaluate(time, 1f); }
            public Color Evaluate(float time, float lerpFactor)
            {
                switch (m_Mode)
                {
                    case ParticleSystemGradientMode.TwoColors: return Color.Lerp(m_ColorMin, m_ColorMax, lerpFactor);
                    case ParticleSystemGradientMode.Gradient: return m_GradientMax == null ? Color.white : m_GradientMax.Evaluate(time);
                    case ParticleSystemGradientMode.TwoGradients:
                        return Color.Lerp(m_GradientMin == null ? Color.white : m_GradientMin.Evaluate(time), m_GradientMax == null ? Color.white : m_GradientMax.Evaluate(time), lerpFactor);
                    default: return m_ColorMax;
                }
            }
        }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.m_Duration; } set { ps.m_Duration = Math.Max(0.05f, value); } }
            public bool loop { get { return ps.m_Loop; } set { ps.m_Loop = value; } }
            public bool prewarm { get { return ps.m_Prewarm; } set { ps.m_Prewarm = value; } }
            public MinMaxCurve startDelay { get { return ps.m_StartDelay; } set { ps.m_StartDelay = value; } }
            public float startDelayMultiplier { get { return ps.m_StartDelay.multiplier; } set { ps.m_StartDelay.multiplier = value; } }
            public MinMaxCurve startLifetime { get { return ps.m_StartLifetime; } set { ps.m_StartLifetime = value; } }
            public float startLifetimeMultiplier { get { return ps.m_StartLifetime.multiplier; } set { ps.m_StartLifetime.multiplier = value; } }
            public MinMaxCurve startSpeed { get { return ps.m_StartSpeed; } set { ps.m_StartSpeed = value; } }
            public float startSpeedMultiplier { get { return ps.m_StartSpeed.multiplier; } set { ps.m_StartSpeed.multiplier = value; } }
            public MinMaxCurve startSize { get { return ps.m_StartSize; } set { ps.m_StartSize = value; } }
            public float startSizeMultiplier { get { return ps.m_StartSize.multiplier; } set { ps.m_StartSize.multiplier = value; } }
            public MinMaxCurve startRotation { get { return ps.m_StartRotation; } set { ps.m_StartRotation = value; } }
            public float startRotationMultiplier { get { return ps.m_StartRotation.multiplier; } set { ps.m_StartRotation.multiplier = value; } }
            public MinMaxGradient startColor { get { return ps.m_StartColor; } set { ps.m_StartColor = value; } }
            public MinMaxCurve gravityModifier { get { return ps.m_Gravity; } set { ps.m_Gravity = value; } }
            public float gravityModifierMultiplier { get { return ps.m_Gravity.multiplier; } set { ps.m_Gravity.multiplier = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.m_Space; } set { ps.m_Space = value; } }
            public Transform customSimulationSpace { get { return ps.m_CustomSpace; } set { ps.m_CustomSpace = value; } }
            public float simulationSpeed { get { return ps.m_SimSpeed; } set { ps.m_SimSpeed = value; } }
            public bool useUnscaledTime { get { return ps.m_Unscaled; } set { ps.m_Unscaled = value; } }
            public ParticleSystemScalingMode scalingMode { get { return ps.m_Scaling; } set { ps.m_Scaling = value; } }
            public bool playOnAwake { get { return ps.m_PlayOnAwake; } set { ps.m_PlayOnAwake = value; } }
            public int maxParticles { get { return ps.m_MaxParticles; } set { ps.m_MaxParticles = Math.Max(0, value); } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.m_EmissionEnabled; } set { ps.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return ps.m_Rate; } set { ps.m_Rate = value; } }
            public float rateOverTimeMultiplier { get { return ps.m_Rate.multiplier; } set { ps.m_Rate.multiplier = value; } }
            public MinMaxCurve rateOverDistance { get { return ps.m_RateDistance; } set { ps.m_RateDistance = value; } }
            public float rateOverDistanceMultiplier { get { return ps.m_RateDistance.multiplier; } set { ps.m_RateDistance.multiplier = value; } }
            [Obsolete] public MinMaxCurve rate { get { return rateOverTime; } set { rateOverTime = value; } }
            public int burstCount { get { return 0; } }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.m_ShapeEnabled; } set { ps.m_ShapeEnabled = value; } }
            public ParticleSystemShapeType shapeType { get { return ps.m_ShapeType; } set { ps.m_ShapeType = value; } }
            public float angle { get { return ps.m_Angle; } set { ps.m_Angle = Mathf.Clamp(value, 0f, 90f); } }
            public float radius { get { return ps.m_Radius; } set { ps.m_Radius = Math.Max(0f, value); } }
            public float radiusThickness { get { return ps.m_RadiusThickness; } set { ps.m_RadiusThickness = Mathf.Clamp01(value); } }
            public float arc { get { return ps.m_Arc; } set { ps.m_Arc = Mathf.Clamp(value, 0f, 360f); } }
            public float length { get { return ps.m_Length; } set { ps.m_Length = value; } }
            public Vector3 position { get { return ps.m_ShapePos; } set { ps.m_ShapePos = value; } }
            public Vector3 rotation { get { return ps.m_ShapeRot; } set { ps.m_ShapeRot = value; } }
            public Vector3 scale { get { return ps.m_ShapeScale; } set { ps.m_ShapeScale = value; } }
            [Obsolete] public Vector3 box { get { return scale; } set { scale = value; } }
            public float randomDirectionAmount { get { return ps.m_RandomDirection; } set { ps.m_RandomDirection = value; } }
            public bool alignToDirection { get { return ps.m_AlignToDirection; } set { ps.m_AlignToDirection = value; } }
        }

        // settings (copied by Instantiate)
        float m_Duration = 5f;
        bool m_Loop = true, m_Prewarm, m_Unscaled, m_PlayOnAwake = true, m_EmissionEnabled = true, m_ShapeEnabled = true, m_AlignToDirection;
        MinMaxCurve m_StartDelay = 0f, m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_StartRotation = 0f, m_Gravity = 0f, m_Rate = 10f, m_RateDistance = 0f;
        MinMaxGradient m_StartColor = Color.white;
        ParticleSystemSimulationSpace m_Space;
        Transform m_CustomSpace;
        float m_SimSpeed = 1f;
        ParticleSystemScalingMode m_Scaling = ParticleSystemScalingMode.Local;
        int m_MaxParticles = 1000;
        ParticleSystemShapeType m_ShapeType = ParticleSystemShapeType.Cone;
        float m_Angle = 25f, m_Radius = 1f, m_RadiusThickness = 1f, m_Arc = 360f, m_Length = 5f, m_RandomDirection;
        Vector3 m_ShapePos, m_ShapeRot, m_ShapeScale = Vector3.one;

        // playback (not copied)
        [NonSerialized] bool playing, paused, emitting;
        [NonSerialized] float t, delayLeft, emitCarry;
        [NonSerialized] List<float> lives = new List<float>();

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }

        public bool isPlaying { get { return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !playing && !paused; } }
        public bool isEmitting { get { return playing && !paused && emitting; } }
        public int particleCount { get { return lives.Count; } }
        public float time { get { return t; } set { t = Mathf.Clamp(value, 0f, m_Duration); } }
        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            if (!withChildren) return lives.Count > 0 || isEmitting;
            foreach (var p in All(true)) if (p.lives.Count > 0 || p.isEmitting) return true;
            return false;
        }

        // obsolete direct properties
        [Obsolete] public float startDelay { get { return m_StartDelay.constant; } set { m_StartDelay = value; } }
        [Obsolete] public float startLifetime { get { return m_StartLifetime.constant; } set { m_StartLifetime = value; } }
        [Obsolete] public float startSpeed { get { return m_StartSpeed.constant; } set { m_StartSpeed = value; } }
        [Obsolete] public float startSize { get { return m_StartSize.constant; } set { m_StartSize = value; } }
        [Obsolete] public float startRotation { get { return m_StartRotation.constant; } set { m_StartRotation = value; } }
        [Obsolete] public Color startColor { get { return m_StartColor.color; } set { m_StartColor = value; } }
        [Obsolete] public float gravityModifier { get { return m_Gravity.constant; } set { m_Gravity = value; } }
        [Obsolete] public float emissionRate { get { return m_Rate.constant; } set { m_Rate = value; } }
        [Obsolete] public bool enableEmission { get { return m_EmissionEnabled; } set { m_EmissionEnabled = value; } }
        [Obsolete] public float playbackSpeed { get { return m_SimSpeed; } set { m_SimSpeed = value; } }
        [Obsolete] public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        [Obsolete] public int maxParticles { get { return m_MaxParticles; } set { m_MaxParticles = Math.Max(0, value); } }
        [Obsolete] public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        [Obsolete] public float duration { get { return m_Duration; } }
        [Obsolete] public ParticleSystemSimulationSpace simulationSpace { get { return m_Space; } set { m_Space = value; } }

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
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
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
        public void Emit(int count)
        {
            for (int i = 0; i < count && lives.Count < m_MaxParticles; i++) lives.Add(m_StartLifetime.Evaluate(Norm, Random.value));
            if (!playing && lives.Count > 0) { playing = true; emitting = false; }
        }
        public void Simulate(float t) { Simulate(t, true, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true, true); }
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }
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
        public ParticleSystemRenderMode renderMode { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
        public float cameraVelocityScale { get; set; }
        public float normalDirection { get; set; } = 1f;
        public float sortingFudge { get; set; }
        public float minParticleSize { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public Mesh mesh { get; set; }
        public Material trailMaterial { get; set; }
    }
}
