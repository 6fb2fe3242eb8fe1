using UnityEngine;

    public class BgMusicPause : MonoBehaviour
    {
        public AudioSource bgAudio;
        /// <summary>
        /// This runs only on Android. Focus changes drive the music: it stops the music when focus
        /// is lost and starts it again from the beginning when focus returns.
        /// </summary>
        private void OnApplicationFocus(bool focus)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (bgAudio != null)
                {
                    if (!focus && bgAudio.isPlaying)
                    {
                        bgAudio.Stop();
                    }
                    else if (focus && !bgAudio.isPlaying)
                    {
                        bgAudio.Play();
                    }
                }
            }
        }
    }
