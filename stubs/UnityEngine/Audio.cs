// Stand-in for the Unity engine: audio (AudioClip, AudioSource, AudioListener, AudioSettings); playback is timed, nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
    public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        int sampleCount, freq, chans;
        float[] data;
        AudioClip() { }

        public float length { get { return freq > 0 ? (float)sampleCount / freq : 0f; } }
        public int samples { get { return sampleCount; } }
        public int frequency { get { return freq; } }
        public int channels { get { return chans; } }
        public AudioDataLoadState loadState { get; private set; } = AudioDataLoadState.Loaded;
        public AudioClipLoadType loadType { get; private set; }
        public bool preloadAudioData { get { return true; } }
        public bool loadInBackground { get { return false; } }
        public bool ambisonic { get { return false; } }
        [Obsolete] public bool isReadyToPlay { get { return loadState == AudioDataLoadState.Loaded; } }
        public bool LoadAudioData() { loadState = AudioDataLoadState.Loaded; return true; }
        public bool UnloadAudioData() { loadState = AudioDataLoadState.Unloaded; return true; }
        public bool GetData(float[] data, int offsetSamples)
        {
            for (int i = 0; i < data.Length; i++)
            {
                int k = offsetSamples * chans + i;
                data[i] = this.data != null && k < this.data.Length ? this.data[k] : 0f;
            }
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (this.data == null) this.data = new float[sampleCount * chans];
            for (int i = 0; i < data.Length && offsetSamples * chans + i < this.data.Length; i++) this.data[offsetSamples * chans + i] = data[i];
            return true;
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return Create(name, lengthSamples, channels, frequency, stream, null, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback) { return Create(name, lengthSamples, channels, frequency, stream, pcmreadercallback, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback)
        {
            if (name == null) throw new NullReferenceException();
            if (lengthSamples <= 0) throw new ArgumentException("Length of created clip must be larger than 0");
            if (channels <= 0) throw new ArgumentException("Number of channels in created clip must be greater than 0");
            if (frequency <= 0) throw new ArgumentException("Frequency in created clip must be greater than 0");
            return new AudioClip { name = name, sampleCount = lengthSamples, chans = channels, freq = frequency, loadType = stream ? AudioClipLoadType.Streaming : AudioClipLoadType.DecompressOnLoad };
        }
        [Obsolete] public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) { return Create(name, lengthSamples, channels, frequency, stream); }
    }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        internal static void Reset() { volume = 1f; pause = false; }
    }

    public static class AudioSettings
    {
        public static double dspTime { get { return Time.unscaledTime; } }
        public static int outputSampleRate { get { return 44100; } }
        public static void GetDSPBufferSize(out int bufferLength, out int numBuffers) { bufferLength = 1024; numBuffers = 4; }
    }

    public sealed class AudioSource : AudioBehaviour
    {
        AudioClip clipRef;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float position, delay;
        [NonSerialized] double scheduledEnd = double.PositiveInfinity;
        [NonSerialized] List<float> oneShots = new List<float>();

        public AudioClip clip
        {
            get { return clipRef; }
            set { if (ReferenceEquals(clipRef, value)) return; clipRef = value; playing = false; paused = false; position = 0f; }
        }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float spread { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float reverbZoneMix { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool spatialize { get; set; }
        public bool isVirtual { get { return false; } }

        public bool isPlaying { get { return !paused && (playing || oneShots.Count > 0); } }
        public float time
        {
            get { return position; }
            set { position = clipRef == null ? 0f : Mathf.Clamp(value, 0f, clipRef.length); }
        }
        public int timeSamples
        {
            get { return clipRef == null ? 0 : (int)(position * clipRef.frequency); }
            set { time = clipRef == null || clipRef.frequency == 0 ? 0f : (float)value / clipRef.frequency; }
        }

        bool CanPlay()
        {
            if (go == null || !isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return false; }
            return true;
        }
        void Begin(float delaySeconds)
        {
            if (!CanPlay() || clipRef == null) return;
            if (paused && playing && delaySeconds <= 0f) { paused = false; return; }
            if (playing && !paused) position = pitch < 0f ? clipRef.length : 0f;
            else if (pitch < 0f && position <= 0f) position = clipRef.length;
            playing = true; paused = false; delay = Math.Max(0f, delaySeconds); scheduledEnd = double.PositiveInfinity;
        }
        public void Play() { Begin(0f); }
        public void Play(ulong delay) { Begin(delay / 44100f); }
        public void PlayDelayed(float delay) { Begin(delay); }
        public void PlayScheduled(double time) { Begin((float)Math.Max(0.0, time - AudioSettings.dspTime)); }
        public void SetScheduledStartTime(double time) { if (playing) delay = (float)Math.Max(0.0, time - AudioSettings.dspTime); }
        public void SetScheduledEndTime(double time) { scheduledEnd = time; }
        public void Pause() { if (playing || oneShots.Count > 0) paused = true; }
        public void UnPause() { paused = false; }
        public void Stop() { playing = false; paused = false; position = 0f; delay = 0f; oneShots.Clear(); }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
            if (!CanPlay()) return;
            oneShots.Add(clip.length);
        }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            var g = new GameObject("One shot audio");
            g.transform.position = position;
            var s = g.AddComponent<AudioSource>();
            s.clip = clip; s.spatialBlend = 1f; s.volume = volume;
            s.Play();
            Destroy(g, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }

        internal override void EngineEnable() { if (playOnAwake && clipRef != null) Play(); }
        internal override void EngineDisable() { Stop(); }
        internal override void EngineUpdate()
        {
            if (paused || (AudioListener.pause && !ignoreListenerPause)) return;
            float dt = Time.unscaledDeltaTime;
            for (int i = oneShots.Count - 1; i >= 0; i--) { oneShots[i] -= dt * Math.Abs(pitch); if (oneShots[i] <= 0f) oneShots.RemoveAt(i); }
            if (!playing || clipRef == null) return;
            if (AudioSettings.dspTime >= scheduledEnd) { playing = false; position = 0f; return; }
            if (delay > 0f) { delay -= dt; if (delay > 0f) return; dt = -delay; delay = 0f; }
            position += dt * pitch;
            float len = clipRef.length;
            if (position >= len || position < 0f)
            {
                if (loop && len > 0f) position = ((position % len) + len) % len;
                else { playing = false; position = 0f; }
            }
        }
    }

    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }
}
