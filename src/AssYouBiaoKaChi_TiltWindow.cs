/*
 * Tilts this object with the mouse. The cursor's offset from screen centre is normalized to [-1,1]
 * per axis, smoothed, and added as pitch and yaw to the rotation captured in Start.
 */
using UnityEngine;
/// <summary>
/// Simple example script of how a window can be tilted with the mouse.
/// </summary>

public class AssYouBiaoKaChi_TiltWindow : MonoBehaviour
{
    public Vector2 range = new Vector2(-7f, -5f);
    Transform mTrans;
    Quaternion mStart;
    Vector2 mRot = Vector2.zero;

    void Start()
    {
        mTrans = transform;
        mStart = mTrans.localRotation;
    }

    void Update()
    {
        Vector3 pos = Input.mousePosition;

        float halfWidth = Screen.width * 0.5f;
        float halfHeight = Screen.height * 0.5f;
        float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth, -1f, 1f);
        float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
        mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

        // With the mouse at the right edge, mRot.x settles at 1, which gives 1 * range.x = -7
        // degrees of yaw.
        mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
    }
}
