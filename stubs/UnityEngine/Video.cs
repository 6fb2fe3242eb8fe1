// Stand-in for the Unity engine: UnityEngine.Video (VideoPlayer keeping source, preparation, play state and time; VideoClip).
using System;
using System.IO;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }

    /// <summary>
    /// Unity's VideoClip has read-only length, frameRate, width and height taken from the imported
    /// file. Here they can be set, and a new clip starts at 30 frames per second, 1280 by 720
    /// pixels and length 0.
    /// </summary>
    public sealed class VideoClip : Object
    {
        public VideoClip() { }
        public double length { get; set; }
        public double frameRate { get; set; } = 30.0;
        public uint width { get; set; } = 1280;
        public uint height { get; set; } = 720;
    }

    /// <summary>
    /// Unlike Unity's VideoPlayer, this stub has no clip property, so clipRef is never assigned.
    /// With source VideoClip, preparation always ends in the no-clip error, and length reads 0.
    /// </summary>
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event EventHandler seekCompleted;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;

        VideoSource src;
        string urlValue = "";
        VideoClip clipRef;
        double urlLength;
        [NonSerialized] bool prepared, preparing, wantPlay, playingNow, pausedNow, startedFired;
        [NonSerialized] int prepareFrame;
        [NonSerialized] double position;
        [NonSerialized] RenderTexture internalTexture;

        void SourceChanged() { bool was = playingNow; Unprepare(); if (was) { wantPlay = playingNow = true; Prepare(); } }
        void Unprepare() { prepared = preparing = wantPlay = playingNow = pausedNow = startedFired = false; position = 0; }

        public VideoSource source { get { return src; } set { if (src == value) return; src = value; SourceChanged(); } }
        public string url { get { return urlValue; } set { if (urlValue == (value ?? "")) return; urlValue = value ?? ""; SourceChanged(); } }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool sendFrameReadyEvents { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.CameraFarPlane;
        public RenderTexture targetTexture { get; set; }

        public bool isPlaying { get { return playingNow && !pausedNow; } }
        public double length
        {
            get { return src == VideoSource.VideoClip ? (clipRef != null ? clipRef.length : 0.0) : urlLength; }
            set { urlLength = value; }
        }
        public float frameRate { get { return src == VideoSource.VideoClip && clipRef != null ? (float)clipRef.frameRate : 30f; } }
        /// <summary>
        /// Unity seeks asynchronously and raises seekCompleted later; this stub moves the position
        /// at once and raises the event inside the setter.
        /// </summary>
        public double time { get { return position; } set { position = Math.Max(0.0, value); seekCompleted?.Invoke(this); } }
        public long frame { get { return prepared ? (long)Math.Floor(position * frameRate) : -1; } set { time = value / (double)frameRate; } }
        public Texture texture
        {
            get
            {
                if (!prepared) return null;
                if (renderMode == VideoRenderMode.RenderTexture && targetTexture != null) return targetTexture;
                if (internalTexture == null)
                    internalTexture = new RenderTexture(clipRef != null ? (int)clipRef.width : 1280, clipRef != null ? (int)clipRef.height : 720, 0) { name = "VideoTexture" };
                return internalTexture;
            }
        }

        public void Prepare()
        {
            if (prepared || preparing) return;
            preparing = true;
            prepareFrame = Time.frameCount;
        }
        public void Play()
        {
            if (go == null || !isActiveAndEnabled) { Debug.LogWarning("Cannot Play a disabled VideoPlayer."); return; }
            pausedNow = false;
            wantPlay = playingNow = true;
            if (!prepared) Prepare();
        }
        public void Pause()
        {
            if (go == null || !isActiveAndEnabled) return;
            if (!prepared) Prepare();
            pausedNow = true;
            playingNow = true;
        }

        string SourceError()
        {
            if (src == VideoSource.VideoClip) return clipRef == null ? "VideoPlayer has no clip to play." : null;
            if (string.IsNullOrEmpty(urlValue)) return "VideoPlayer cannot play url without url.";
            string path = null;
            if (urlValue.StartsWith("file://")) path = new Uri(urlValue).LocalPath;
            else if (!urlValue.Contains("://")) path = urlValue;
            if (path != null && !File.Exists(path)) return "Cannot read file.";
            return null;
        }

        internal override void EngineEnable() { if (playOnAwake) Play(); }
        internal override void EngineDisable() { Unprepare(); }
        internal override void EngineUpdate()
        {
            if (preparing && Time.frameCount > prepareFrame)
            {
                preparing = false;
                var err = SourceError();
                if (err != null) { Unprepare(); errorReceived?.Invoke(this, err); return; }
                prepared = true;
                prepareCompleted?.Invoke(this);
            }
            if (!prepared || !playingNow || pausedNow) return;
            if (!startedFired) { startedFired = true; started?.Invoke(this); }
            long before = frame;
            position += Time.deltaTime * playbackSpeed;
            if (sendFrameReadyEvents && frame != before) frameReady?.Invoke(this, frame);
            double len = length;
            if (len > 0 && position >= len)
            {
                loopPointReached?.Invoke(this);
                if (isLooping) position %= len;
                else { position = len; playingNow = false; }
            }
        }
    }
}
