// Stand-in for the AVPro Video plug-in: the player behind MediaPlayer (IMediaControl, IMediaInfo, BaseMediaPlayer). It keeps the path, whether it plays, the time and the length (read from an MP4 file's header, else unknown) and advances with the frames; nothing is decoded or drawn.
using System;
using System.IO;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode { None = 0, LoadFailed = 100 }

    public class BaseMediaPlayer : IDisposable
    {
        string path;
        bool opened, playing, finished, looping;
        float timeMs, durationMs, rate = 1f;
        ErrorCode lastError;

        // A local file must exist; a URL is taken as it is (its length stays unknown).
        public virtual bool OpenVideoFromFile(string path)
        {
            CloseVideo();
            bool url = path != null && path.Contains("://") && !path.StartsWith("file://", StringComparison.OrdinalIgnoreCase);
            string file = path != null && path.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? path.Substring(7) : path;
            if (string.IsNullOrEmpty(path) || (!url && !File.Exists(file))) { lastError = ErrorCode.LoadFailed; return false; }
            this.path = path;
            opened = true;
            lastError = ErrorCode.None;
            durationMs = url ? 0f : Mp4DurationMs(file);
            return true;
        }

        public virtual void CloseVideo() { path = null; opened = playing = finished = false; timeMs = durationMs = 0f; }
        public void SetLooping(bool looping) { this.looping = looping; }
        public bool CanPlay() { return opened; }
        public bool IsPlaying() { return playing; }
        public void Play() { if (!opened) return; if (finished) { timeMs = 0f; finished = false; } playing = true; }
        public void Pause() { playing = false; }
        public void SetPlaybackRate(float rate) { this.rate = rate; }
        public ErrorCode GetLastError() { return lastError; }
        public void Dispose() { CloseVideo(); }

        // Advances the time by the frame's seconds; true when the end was reached now (not looping).
        public virtual bool Update(float deltaSeconds)
        {
            if (!playing) return false;
            timeMs += deltaSeconds * 1000f * rate;
            if (durationMs <= 0f || timeMs < durationMs) return false;
            if (looping) { timeMs %= durationMs; return false; }
            timeMs = durationMs; playing = false; finished = true;
            return true;
        }

        // The length in the file's movie header ('moov'/'mvhd' box), or 0 when the file has none.
        static float Mp4DurationMs(string file)
        {
            try
            {
                using (var r = new BinaryReader(File.OpenRead(file)))
                    return FindMvhd(r, 0, r.BaseStream.Length, 0);
            }
            catch (Exception) { return 0f; }
        }

        static float FindMvhd(BinaryReader r, long start, long end, int depth)
        {
            long pos = start;
            while (pos + 8 <= end)
            {
                r.BaseStream.Position = pos;
                long size = ReadUInt(r, 4);
                string kind = System.Text.Encoding.ASCII.GetString(r.ReadBytes(4));
                long header = 8;
                if (size == 1) { size = ReadUInt(r, 8); header = 16; }
                else if (size == 0) size = end - pos;
                if (size < header) return 0f;
                if (kind == "moov" && depth == 0) return FindMvhd(r, pos + header, pos + size, 1);
                if (kind == "mvhd" && depth == 1)
                {
                    int version = r.ReadByte();
                    r.ReadBytes(3 + (version == 1 ? 16 : 8));
                    long timescale = ReadUInt(r, 4);
                    long duration = ReadUInt(r, version == 1 ? 8 : 4);
                    return timescale > 0 ? (float)(duration * 1000.0 / timescale) : 0f;
                }
                pos += size;
            }
            return 0f;
        }

        static long ReadUInt(BinaryReader r, int bytes)
        {
            long v = 0;
            for (int i = 0; i < bytes; i++) v = (v << 8) | r.ReadByte();
            return v;
        }
    }
}
