/*
 * Turns an AssQiuZuoYuanZhu_BallValveGesture on with swipe steps of 5 and a 1.2 to 2 zoom range,
 * or off with zero steps and both bounds at 1.5.
 */
using UnityEngine;

public class AssQiuZuoYuanZhu_MyCtr : MonoBehaviour
{
    public AssQiuZuoYuanZhu_BallValveGesture myG;
    // Use this for initialization
    void Start()
    {

    }

    public void SetEnable()
    {
        // Setting enabled first runs its OnEnable, which resets size to 1.5, before the new limits
        // are written.
        myG.enabled = true;
        myG.mleft = 5;
        myG.mright = 5;
        myG.mup = 5;
        myG.mdown = 5;
        myG.maxSize = 1.2f;
        myG.minSize = 2;
        print("myG"+ myG.enabled);

    }
    public void SetDisable()
    {
        myG.enabled = false;
        myG.mleft = 0;
        myG.mright = 0;
        myG.mup = 0;
        myG.mdown = 0;
        // With both bounds at 1.5 and size reset to 1.5 on disable, neither pinch branch can
        // change size.
        myG.maxSize = 1.5f;
        myG.minSize = 1.5f;
        print("myG" + myG.enabled);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
