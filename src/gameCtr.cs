/*
 * Runs a five-position wheel under imafather. A horizontal swipe or a public button call sets a
 * flag, Update turns the wheel 72° that way, then moves count and highlights images[count] with
 * its irons and texts entries. Each frame every image is turned toward a fixed point, and a
 * two-finger pinch moves the camera's field of view within a narrow band.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameCtr : MonoBehaviour {
    public Transform imafather;
    public Image ima1;
    public Image ima2;
    public Image ima3;
    public Image ima4;
    public Image ima5;
    public Image[] images;
    public Image[] irons;
    public Text[] texts;
    public Canvas mycanvas;
    float x;
    float y;
    private Animation myani;
    private bool isokli;
    private bool isokshun;
    private float sizeTime = 0.3f;//放大缩小的速率；
    private float size = 48f;//放大缩小初值；
    /// <summary>
    /// size moves between these two: it climbs toward minSize (50) when the fingers pinch and falls
    /// toward maxSize (46) when they spread.
    /// </summary>
    private float maxSize = 46f;//最大值；
    private float minSize = 50f;//最小值；
    private Quaternion myrotate;
    private int count;
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    public Camera m_MainCamera;
    // Use this for initialization
    void Start () {
        isokli = false;
        count = 0;
        isokshun = false;
        myrotate = imafather.transform.rotation;
        myani = imafather.GetComponent<Animation>();
        myani.Play("testAnimation");
        ini();
    }
	
	// Update is called once per frame
	void Update () {
        rotatearound();
        playerCrt();
        // isokli is checked first, so if both flags are set the +72° turn finishes before the -72°
        // one starts.
        if (isokli)
        {
            // RotateTowards moves at most 100 degrees per second toward the reference turned +72°
            // about z, and the turn stops once within 1.5°.
            imafather.transform.rotation = Quaternion.RotateTowards(imafather.transform.rotation, myrotate * Quaternion.Euler(0f, 0f, 72f), Time.deltaTime*100);
            if (Quaternion.Angle(imafather.transform.rotation, myrotate * Quaternion.Euler(0f, 0f, 72f)) < 1.5f)
            {
                isokli = false;
                // Takes the current rotation as the next reference, so small offsets are not
                // corrected.
                myrotate = imafather.transform.rotation;
                // Wraps the index downward: count 0 becomes -1, then 4.
                count--;
                if (count<0)
                {
                    count += 5;
                }
                count %= 5;
                changeColor();
                // changeColor turns every image white first, so only the new current image keeps
                // the highlight color.
                images[count].color = new Color(0.01f, 0.67f, 0.85f);
            }
        }else if (isokshun)
        {
            imafather.transform.rotation = Quaternion.RotateTowards(imafather.transform.rotation, myrotate * Quaternion.Euler(0f, 0f, -72f), Time.deltaTime * 100);
            if (Quaternion.Angle(imafather.transform.rotation, myrotate * Quaternion.Euler(0f, 0f, -72f)) < 1.5f)
            {
                // Wraps upward: count 4 becomes 0.
                count++;
                count %= 5;
                isokshun = false;
                myrotate = imafather.transform.rotation;
                changeColor();
                images[count].color = new Color(0.01f, 0.67f, 0.85f);
            }
        }
    }

    void ini()
    {
        // Highlights the starting entry (count 0); GetComponentInChildren checks the object itself
        // before its children.
        images[count].GetComponentInChildren<Image>().color = new Color(0.01f, 0.67f, 0.85f);
        irons[count].gameObject.SetActive(true);
        texts[count].gameObject.SetActive(true);
    }

    void changeColor()
    {
        // irons and texts are indexed by the same i, so both need at least as many entries as
        // images.
        for (int i = 0; i < images.Length; i++)
        {
            images[i].color = Color.white;
            irons[i].gameObject.SetActive(false);
            texts[i].gameObject.SetActive(false); ;
        }
        irons[count].gameObject.SetActive(true);
        texts[count].gameObject.SetActive(true);
    }

    void rotatearound()
    {
        // LookAt with the world point (0,1,0) keeps each image facing that point as the parent
        // turns.
        ima1.transform.LookAt(Vector3.up, Vector3.up);
        ima2.transform.LookAt(Vector3.up, Vector3.up);
        ima3.transform.LookAt(Vector3.up, Vector3.up);
        ima4.transform.LookAt(Vector3.up, Vector3.up);
        ima5.transform.LookAt(Vector3.up, Vector3.up);
        for (int i = 0; i < images.Length; i++)
        {
            images[i].transform.LookAt(Vector3.up,Vector3.up);
        }
        
    }

    void playerCrt()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // A left swipe sets isokshun (-72°) and a right swipe sets isokli (+72°); up, down
                // and a null from SlideCharge do nothing.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        isokshun = true;
                        break;
                    case "right":
                        isokli = true;
                        break;
                    case "up":
                        break;
                    case "down":
                        break;
                }
            }
        }

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // A pinch (distance shrinks, -1) adds 0.3 while size is below 50, and a spread
                // subtracts 0.3 while it is above 46. From 48 the steps run 48.3 … 49.8, 50.1, so
                // a bound can be passed by one step.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;
                    }
                }
                // Stored so the next moved frame compares its distance against this one.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }

        // size is applied every frame, but only when a camera is assigned.
        if (m_MainCamera != null)
        {
            m_MainCamera.fieldOfView = size;
        }
      
    }

    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势
            return 1;
        }
        else if (leng1 > leng2)
        {
            //缩小手势
            return -1;
        }
        else
        {
            return 0;
        }

    }

    string SlideCharge(float x, float y)
    {

        // The larger axis decides; equal magnitudes, including both zero, fall through to null.
        if (x < 0 && Mathf.Abs(x) > Mathf.Abs(y))
        {
            return "left";
        }
        else if (x > 0 && Mathf.Abs(x) > Mathf.Abs(y))
        {
            return "right";
        }
        else if (y < 0 && Mathf.Abs(x) < Mathf.Abs(y))
        {
            return "down";
        }
        else if (y > 0 && Mathf.Abs(x) < Mathf.Abs(y))
        {
            return "up";
        }
        return null;
    }

    /// <summary>
    /// fangda and button2 start the same +72° turn as a right swipe; suoxiao and button start the
    /// -72° turn of a left swipe.
    /// </summary>
    public void fangda()
    {
        isokli = true;

    }

    public void suoxiao()
    {
        isokshun = true;
    }

    public void close()
    {
        // Re-applies ini's highlight for the current count; it does not reset other entries or the
        // rotation.
        ini();
    }

    public void button()
    {
        isokshun = true;
    }
    public void button2()
    {
        isokli = true;
    }
}
