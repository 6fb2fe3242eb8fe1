using UnityEngine;
using UnityEngine.UI;

public class Ass_DianZiYanShe_SliderCtr : MonoBehaviour
{
    public Slider mySlider;

    public ParticleSystem myParOne;

    public ParticleSystem myParTwo;

    private ParticleSystem.ShapeModule shape;

    public Text myText;

    public Image Curve;

    private float CurveFillAmount;

    public Transform zhizhen;

    public Ass_DianZiYanShe_NewCtrModel mymove;

    private float IValue;

    public float SpriteRate = 0.02f;

    private void Start()
    {
        Ini();
        mySlider.onValueChanged.AddListener((p) =>
        {
            ParOne(p);
            ParTwo(p);
            CurveFillAmount = p;
            Curve.fillAmount = CurveFillAmount;
            zhizhen.localEulerAngles = new Vector3(0, 0, I(p));
            IValue = I(p);
        });
    }

    private void Ini()
    {
        IValue = 0f;
        zhizhen.localEulerAngles = Vector3.zero;
        shape = myParTwo.shape;
        CurveFillAmount = 0;
        Curve.fillAmount = CurveFillAmount;
    }

    public void ZhiZhenClear()
    {
        zhizhen.localEulerAngles = Vector3.zero;
    }

    private float I(float v)
    {
        // A zigzag between about 10 and 60, with jumps at 0.2 and 0.87. For example, p 0.1 gives
        // 35, 0.3 gives 30, 0.57 gives 48, 0.8 gives 21 and 1 gives 15.
        if (v < 0.2f)
        {
            return v * 250 + 10f;
        }
        if (v < 0.38f)
        {
            return (0.38f - v) * 250 + 10f;
        }
        if (v < 0.57f)
        {
            return (v - 0.38f) * 200 + 10f;
        }
        if (v < 0.76f)
        {
            return (0.76f - v) * 200 + 10f;
        }
        if (v < 0.87f)
        {
            return (v - 0.76f) * 150 + 10f + 5f;
        }
        return (1 - v) * 230 + 10f + 5f;
    }

    public float TeXiao(float p)
    {
        // A larger IValue gives a shorter interval: under 20 returns SpriteRate, under 40 half of
        // it, under 61 a fifth, and otherwise a fixed 0.2. p is not used.
        if (IValue < 20f)
        {
            return SpriteRate;
        }
        if (IValue < 40f)
        {
            return SpriteRate * 0.5f;
        }
        if (IValue < 61f)
        {
            return SpriteRate * 0.2f;
        }
        return 0.2f;
    }

    //粒子1属性调整
    private void ParOne(float a)
    {
        myParOne.startSpeed = (a * 0.4f + 0.6f) * 0.4f;
        myParOne.startLifetime = (-a * 0.4f + 1f) * 1.5f;
    }

    //粒子2调整
    private void ParTwo(float p)
    {
        myParTwo.startSpeed = (p * 0.2f + 0.8f) * 1f;
        // Emission is half the needle value clamped to 10..80. IValue here still holds the
        // previous slider change, because the listener updates it only after ParTwo.
        float num = Mathf.Clamp(IValue * 0.5f, 10, 80);
        myParTwo.emissionRate = num;
        shape.angle = -p * 5f + 30f;
    }
}
