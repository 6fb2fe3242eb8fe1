/*
 * Shows one of two streamed videos in a panel with Unity's VideoPlayer, wiring three buttons in
 * Start. Each open method shows the panel, enables its own player, disables and pauses the other,
 * rewinds, sets the URL and plays. CloseVideo pauses both players and hides everything. Update
 * copies each active player's texture to its RawImage every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace e_PlayerController
{
    public class ComputerWebGl : MonoBehaviour
    {
        public UnityEngine.UI.Button ReSetBtn,Btn1,Btn2;

        public GameObject Panel;

        public VideoPlayer myplayer1;
        public VideoPlayer myplayer2;

        AudioSource mySource;
        // Use this for initialization
        void Start()
        {
            ReSetBtn.onClick.AddListener(CloseVideo);
            Btn1.onClick.AddListener(OpenVideoPianTou);
            Btn2.onClick.AddListener(OpenVideoZhuangJi);
        }

        public void OpenVideoPianTou()
        {
            Panel.SetActive(true);
            // A VideoPlayer's texture is not available until playback is prepared, so this may
            // assign nothing useful; Update repeats the assignment each frame.
            myplayer1.GetComponent<RawImage>().texture = myplayer1.texture;
            // Rewinds before the URL is set, so reopening starts from the beginning.
            myplayer1.time = 0;
            myplayer1.gameObject.SetActive(true);
            myplayer2.gameObject.SetActive(false);
            myplayer2.Pause();
            myplayer1.url = "http://vod.example/videos/v3.mp4";
            myplayer1.Play();
        }

        public void OpenVideoZhuangJi()
        {
            Panel.SetActive(true);
            myplayer2.GetComponent<RawImage>().texture = myplayer2.texture;
            myplayer2.time = 0;
            myplayer1.gameObject.SetActive(false);
            myplayer2.gameObject.SetActive(true);
            myplayer1.Pause();
            myplayer2.url = "http://vod.example/videos/v2.mp4";
            myplayer2.Play();
        }

        public void CloseVideo()
        {
            myplayer1.Pause();
            myplayer2.Pause();
            Panel.SetActive(false);
            myplayer1.gameObject.SetActive(false);
            myplayer2.gameObject.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {
            // Only active players are refreshed, so a closed player's RawImage keeps its last
            // texture.
            if (myplayer1.gameObject.activeInHierarchy)
            {
                myplayer1.GetComponent<RawImage>().texture = myplayer1.texture;
            }
            if (myplayer2.gameObject.activeInHierarchy)
            {
                myplayer2.GetComponent<RawImage>().texture = myplayer2.texture;
            }
        }
    }
}
