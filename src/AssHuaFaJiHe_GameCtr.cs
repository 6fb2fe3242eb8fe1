using UnityEngine;

public class AssHuaFaJiHe_GameCtr : MonoBehaviour
{
    public GameObject Model;
    Vector3 rotation;
    /// <summary>
    /// 是否转动
    /// </summary>
    bool canRotate;
    /// <summary>
    /// The values are bit flags, but they are compared by equality, so only one direction applies.
    /// </summary>
    public enum direction
    {
        right = 1 << 0,
        forward=1<<1,
        up=1<<2,
    }

    //旋转方向
    public direction dir = direction.right;
    float t;
     
    // Use this for initialization
    void Start()
    {
        // The start rotation is the end point: each RotateModel call spins until the model returns
        // to this pose.
        rotation = Model.transform.localRotation.eulerAngles;
    }

    public void RotateModel()
    {
        t = 0;
        canRotate = true;
    }

    void RotateDirect()
    {
        if (dir == direction.right)
        {
            // 3 degrees per frame, so a full turn takes 120 frames, whatever the frame rate.
            Model.transform.Rotate(Vector3.right, 3);
        }
        else if(dir==direction.up)
        {
            Model.transform.Rotate(Vector3.up, 3);
        }
        else if(dir==direction.forward)
        {
            Model.transform.Rotate(Vector3.forward, 3);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (canRotate)
        {
            t += Time.deltaTime;
            RotateDirect();
            // Compares rotations, so the stop depends on the model coming back within 0.1 degrees of
            // the stored pose.
            if (Quaternion.Angle(Model.transform.localRotation, Quaternion.Euler(rotation)) < 0.1f)
            {
                canRotate = false;
            }
        }
    }
}
