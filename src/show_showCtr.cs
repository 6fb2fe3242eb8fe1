/*
 * Controls a playback scene. It plays the legacy clip jiaodongliangshouheng with its trail image
 * and spins the ball while ballrotate is set. It also switches three audio clips on one
 * AudioSource, pauses the clip or the whole scene, and loads other scenes. Awake must fetch the
 * AudioSource and Animation components before any of these calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class show_showCtr : MonoBehaviour
{
    AudioSource myaudio;
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    Animation myani;
    public bool ani0101;

    public Image trail;

    float time;
    public float speed;
    public float maxspeed;
    public Transform ball;
    public Transform cirtf;//原心
    bool isapproach;

    public Transform shengzimiddle;
    public Transform shengzi;
    public Transform bendshengzi;

    public GameObject hand;
    Vector3 handbackup;
    Vector3 ballf;


    Transform bolloriginal;

    float anglehor;
    float anglever;
    float distance;
    float distancehand;
    float ratio;
    float ratioback;
    float l;

    TrailRenderer trender;
    bool ballrotate;
    int index;

    private void Awake()
    {
        myaudio = GetComponent<AudioSource>();
        myani = GetComponent<Animation>();
        index = 0;
    }
    private void Start()
    {
        ballrotate = false;
        ani0101 = false;
        handbackup = hand.GetComponent<Transform>().position;
        distance = Vector3.Distance(ball.position, shengzimiddle.position);
        distancehand = Vector3.Distance(hand.GetComponent<Transform>().position, shengzimiddle.position);
        l = distance * speed;
        time = 0;
        bolloriginal = ball;
        isapproach = false;
        ballf = cirtf.position + new Vector3(0, 3.8f, 0);
        ratioback = ratio = 1;
        trender = ball.GetComponent<TrailRenderer>();
        trail.GetComponent<Image>().enabled = false;
    }
    private void Update()
    {
        time += Time.deltaTime;
        // The ball spins only between Setballrotatetrue and Setballrotatefalse, at speed * 200
        // degrees per second about its local -z.
        if (ballrotate)
        {
            ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.Self);
        }

    }

    public void playanim0101()
    {
        trail.GetComponent<Image>().enabled = true;
        myani.Play("jiaodongliangshouheng");
        ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.Self);
    }

    public void Setballrotatetrue()
    {
        ballrotate = true;
    }

    public void Setballrotatefalse()
    {
        ballrotate = false;
    }

    public void SetAni0101true()
    {

        // This also resets the time scale without touching index. For example, if paused at index
        // 1, after this call the next PauseScene (index 2) sets 1 again, and only the one after
        // that pauses.
        Time.timeScale = 1;
        ani0101 = true;
    }

    public void PauseAni()
    {

        // A speed of 1 becomes 0, which freezes the clip; any other speed, not only 0, becomes 1.
        if (myani["jiaodongliangshouheng"].speed == 1)
        {
            myani["jiaodongliangshouheng"].speed = 0;
        }
        else
        {
            myani["jiaodongliangshouheng"].speed = 1;

        }
     
    }
    public void loadanim0102()
    {
        SceneManager.LoadScene("anim0102");
    }
    public void loadanim0103()
    {
        SceneManager.LoadScene("anim0103");
    }

    public void loadGameMain()
    {
        SceneManager.LoadScene("GameMain");
    }

    public void playaudioclip1()
    {
        // Each playaudioclip call swaps the clip on the single AudioSource and restarts it,
        // cutting off whatever was playing.
        myaudio.clip = clip1;
        myaudio.Play();
    }

    public void playaudioclip2()
    {
        myaudio.clip = clip2;
        myaudio.Play();
    }

    public void playaudioclip3()
    {
        myaudio.clip = clip3;
        myaudio.Play();
    }

    public void PauseScene()
    {
        index += 1;
        // An odd call freezes time at 0 and an even call restores 1. While frozen, Time.deltaTime
        // is 0, so the ball spin in Update stops too.
        if (index % 2 == 1)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

    }


}
