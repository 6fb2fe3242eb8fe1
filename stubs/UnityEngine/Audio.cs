// Stand-in for the Unity engine: audio (AudioClip, AudioSource, AudioListener, AudioSettings); playback is timed, nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }

    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        int sampleCount, freq, chans;
        AudioClip() { }

        public float length { get { return freq > 0 ? (float)sampleCount / freq : 0f; } }
        public AudioClipLoadType loadType { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return Create(name, lengthSamples, channels, frequency, stream, null, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback)
        {
            if (name == null) throw new NullReferenceException();
            if (lengthSamples <= 0) throw new ArgumentException("Length of created clip must be larger than 0");
            if (channels <= 0) throw new ArgumentException("Number of channels in created clip must be greater than 0");
            if (frequency <= 0) throw new ArgumentException("Frequency in created clip must be greater than 0");
            return new AudioClip { name = name, sampleCount = lengthSamples, chans = channels, freq = frequency, loadType = stream ? AudioClipLoadType.Streaming : AudioClipLoadType.DecompressOnLoad };
        }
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
        /// <summary>
        /// This follows unscaled game time as the frames are stepped, not the audio hardware clock
        /// that Unity's dspTime counts in processed samples, so scheduled starts here move only
        /// with frame steps.
        /// </summary>
        public static double dspTime { get { return Time.unscaledTime; } }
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
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerPause { get; set; }

        public bool isPlaying { get { return !paused && (playing || oneShots.Count > 0); } }
        public float time
        {
            get { return position; }
            set { position = clipRef == null ? 0f : Mathf.Clamp(value, 0f, clipRef.length); }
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
        public void SetScheduledStartTime(double time) { if (playing) delay = (float)Math.Max(0.0, time - AudioSettings.dspTime); }
        public void Pause() { if (playing || oneShots.Count > 0) paused = true; }
        public void Stop() { playing = false; paused = false; position = 0f; delay = 0f; oneShots.Clear(); }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// The volume scale is ignored in this stub, whereas Unity mixes the one-shot at that
        /// volume; here each one-shot only counts down its clip length, faster or slower by the
        /// absolute pitch.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
            if (!CanPlay()) return;
            oneShots.Add(clip.length);
        }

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
}
