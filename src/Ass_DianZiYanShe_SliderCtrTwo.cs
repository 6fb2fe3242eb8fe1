/*
 * Drives a corner camera viewport from a slider. p scales a top-right viewport from MinView to
 * MaxView and moves myTrans along z from MaxZ down to MinZ; Ini starts at a 0.3 viewport.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ass_DianZiYanShe_SliderCtrTwo : MonoBehaviour
{
    public Slider mySlider;

    public Camera myCam;

    public Transform myTrans;

    public float MinView = 0.3f;

    public float MaxView = 0.7f;

    public float MinZ = 120f;

    public float MaxZ = 300f;

    private void Start()
    {
        Ini();

        mySlider.onValueChanged.AddListener((p) =>
        {
            JiSuanCam(p);
        });
    }

    private void Ini()
    {
        myCam.rect = new Rect(0.7f, 0.7f, 0.3f, 0.3f);
    }

    private void JiSuanCam(float p)
    {
        float viewPoint = p * (MaxView - MinView) + MinView;
        float z = MaxZ - p * (MaxZ - MinZ);
        float y = p * 200;
        // At p 0.5, the viewport is 0.5 wide at (0.5, 0.5) and z is 210.
        myCam.rect = new Rect(1 - viewPoint, 1 - viewPoint, viewPoint, viewPoint);
        myTrans.localPosition = new Vector3(0, 0, z);
    }
}
