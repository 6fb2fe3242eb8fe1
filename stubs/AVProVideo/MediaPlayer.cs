// Stand-in for the AVPro Video plug-in: the MediaPlayer component (its Inspector settings, opening a file by location, Events), driving the stand-in player with the engine's frames.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    [Serializable]
    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, FinishedPlaying, Closing, Error }
    }

    public class MediaPlayer : MonoBehaviour
    {
        public enum FileLocation { AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder, RelativeToDataFolder, RelativeToPeristentDataFolder }

        public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
        public string m_VideoPath;
        public bool m_AutoOpen = true;
        public bool m_AutoStart = true;
        public bool m_Loop;
        public float m_PlaybackRate = 1f;
        [SerializeField] MediaPlayerEvent m_events;

        BaseMediaPlayer player;
        bool wasPlayingOnDisable;
        readonly List<(MediaPlayerEvent.EventType type, ErrorCode error)> pending = new List<(MediaPlayerEvent.EventType, ErrorCode)>();

        public BaseMediaPlayer Player { get { if (player == null) player = new BaseMediaPlayer(); return player; } }
        public MediaPlayerEvent Events { get { if (m_events == null) m_events = new MediaPlayerEvent(); return m_events; } }

        protected virtual void Start()
        {
            if (m_AutoOpen && !string.IsNullOrEmpty(m_VideoPath) && !Player.CanPlay()) OpenVideoFromFile(m_VideoLocation, m_VideoPath, m_AutoStart);
        }

        // Events are raised from Update, after the state they report has changed.
        protected virtual void Update()
        {
            if (player == null) return;
            if (player.Update(Time.unscaledDeltaTime)) pending.Add((MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None));
            var now = pending.ToArray();
            pending.Clear();
            foreach (var e in now) Events.Invoke(this, e.type, e.error);
        }

        protected virtual void OnEnable() { if (wasPlayingOnDisable) { wasPlayingOnDisable = false; Player.Play(); } }
        protected virtual void OnDisable() { if (player != null && player.IsPlaying()) { wasPlayingOnDisable = true; player.Pause(); } }
        protected virtual void OnDestroy() { if (player != null) player.Dispose(); }

        public static string GetFilePath(string path, FileLocation location)
        {
            switch (location)
            {
                case FileLocation.RelativeToProjectFolder: return Path.Combine(Path.GetDirectoryName(Application.dataPath), path);
                case FileLocation.RelativeToStreamingAssetsFolder: return Path.Combine(Application.streamingAssetsPath, path);
                case FileLocation.RelativeToDataFolder: return Path.Combine(Application.dataPath, path);
                case FileLocation.RelativeToPeristentDataFolder: return Path.Combine(Application.persistentDataPath, path);
                default: return path;
            }
        }

        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay)
        {
            m_VideoLocation = location;
            m_VideoPath = path;
            return Open(autoPlay);
        }

        bool Open(bool autoPlay)
        {
            var p = Player;
            if (p.IsPlaying() || p.CanPlay()) pending.Add((MediaPlayerEvent.EventType.Closing, ErrorCode.None));
            if (!p.OpenVideoFromFile(GetFilePath(m_VideoPath, m_VideoLocation)))
            {
                Debug.LogError("[AVProVideo] Loading failed, file not found: " + m_VideoPath);
                pending.Add((MediaPlayerEvent.EventType.Error, p.GetLastError()));
                return false;
            }
            p.SetLooping(m_Loop);
            p.SetPlaybackRate(m_PlaybackRate);
            pending.Add((MediaPlayerEvent.EventType.MetaDataReady, ErrorCode.None));
            pending.Add((MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None));
            // FirstFrameReady is queued right after opening with no frame decoded, unlike AVPro,
            // which raises it once the first frame is available.
            pending.Add((MediaPlayerEvent.EventType.FirstFrameReady, ErrorCode.None));
            if (autoPlay) Play();
            return true;
        }

        public void CloseVideo()
        {
            if (player != null && player.CanPlay()) pending.Add((MediaPlayerEvent.EventType.Closing, ErrorCode.None));
            player?.CloseVideo();
        }

        public void Play()
        {
            var p = Player;
            if (!p.CanPlay()) return;
            bool was = p.IsPlaying();
            p.Play();
            if (!was && p.IsPlaying()) pending.Add((MediaPlayerEvent.EventType.Started, ErrorCode.None));
        }
    }
}
