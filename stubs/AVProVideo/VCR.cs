// Stand-in for the AVPro Video plug-in: the demo VCR component, as the app calls it (opening a video file by its path in the player set in the Inspector).
using UnityEngine;

namespace RenderHeads.Media.AVProVideo.Demos
{
    public class VCR : MonoBehaviour
    {
        public MediaPlayer _mediaPlayer;
        public MediaPlayer.FileLocation _location = MediaPlayer.FileLocation.AbsolutePathOrURL;
        public bool _autoStart = true;

        // Opens the file in the player and, if set to, starts it; an empty path closes the player.
        public void OnOpenVideoFile(string path)
        {
            _mediaPlayer.m_VideoPath = path;
            if (string.IsNullOrEmpty(path)) _mediaPlayer.CloseVideo();
            else _mediaPlayer.OpenVideoFromFile(_location, path, _autoStart);
        }
    }
}
