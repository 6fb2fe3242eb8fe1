using UnityEngine;

    public class BgMusicPause : MonoBehaviour
    {
        public AudioSource bgAudio;
        /// <summary>
        /// This runs only on Android. Each focus change flips the music: it stops the music if it
        /// is playing and otherwise starts it again from the beginning.
        /// </summary>
        private void OnApplicationFocus()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (bgAudio != null)
                {
                    if (bgAudio.isPlaying)
                    {
                        bgAudio.Stop();
                    }
                    else
                    {
                        bgAudio.Play();
                    }
                }
            }
        }
    }
