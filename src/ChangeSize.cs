/*
 * Scales the first child of this object with a two-finger pinch. Each frame with at least two
 * touches, it compares the distance between the first two fingers now with their distance at the
 * last move, then grows or shrinks the child by one fixed step. The reference positions are
 * overwritten after every move, so each step compares one frame with the previous one.
 */
using UnityEngine;

public class ChangeSize : MonoBehaviour {

    Touch touch1;
    Touch touch2;
    Vector2 tempPos1;
    Vector2 tempPos2;
    Vector2 originPos1;
    Vector2 originPos2;
    //正在缩放的物体
    Transform target;
    /// <summary>
    /// Per-step size is baseScale * scaleMul = (1.6, 1, 0.1), whatever the pinch distance.
    /// </summary>
    Vector3 baseScale = new Vector3(16, 10, 1);

    //单步增量乘数
    float scaleMul = 0.1f;

    bool isScale;

    void Start()
    {
        target = transform.GetChild(0);
    }

    void Update()
    {
        Zoom();
    }

    void Zoom()
    {
        if (Input.touchCount > 1) {
            Debug.Log(10);
            touch1 = Input.GetTouch(0);
            touch2 = Input.GetTouch(1);

            if (touch1.phase == TouchPhase.Began && touch2.phase == TouchPhase.Began)
            {
                originPos1 = touch1.position;
                originPos2 = touch2.position;
            }

            if (touch1.phase == TouchPhase.Moved || touch2.phase == TouchPhase.Moved)
            {
                tempPos1 = touch1.position;
                tempPos2 = touch2.position;

                // A negative result means the fingers moved apart: 100 px apart becoming 120 gives
                // 100 - 120 = -20, so the child grows. Equal distances give 0 and change nothing.
                if (isEnlarge(originPos1, originPos2, tempPos1, tempPos2) < 0)
                {
                    target.localScale += baseScale * scaleMul;
                }
                else if (isEnlarge(originPos1, originPos2, tempPos1, tempPos2) > 0)
                {
                    Vector3 step = baseScale * scaleMul;
                    // Shrinking stops once any axis is no longer larger than its step, so the
                    // scale stays positive on all three axes.
                    if (target.localScale.x > step.x && target.localScale.y > step.y && target.localScale.z > step.z)
                        target.localScale -= step;
                }

                // Moves the reference to the current positions so the next frame measures only new
                // movement.
                originPos1 = touch1.position;
                originPos2 = touch2.position;
            }
        }
    }

    float isEnlarge(Vector2 originPos1, Vector2 originPos2, Vector2 tempPos1, Vector2 tempPos2)
    {
        float originDis = Mathf.Sqrt((originPos1.x - originPos2.x) * (originPos1.x - originPos2.x) + (originPos1.y - originPos2.y) * (originPos1.y - originPos2.y));

        float tempDis = Mathf.Sqrt((tempPos1.x - tempPos2.x) * (tempPos1.x - tempPos2.x) + (tempPos1.y - tempPos2.y) * (tempPos1.y - tempPos2.y));

        // Positive when the fingers came closer, negative when they spread apart.
        return originDis - tempDis;
    }
}
