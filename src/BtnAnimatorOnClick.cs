/*
 * Gives a button a press pulse: clicking the Button found in children shrinks animatorObj to a
 * uniform scale, then grows it back to its original scale, each leg taking time seconds. Two
 * reusable DOTween tweens are built in Start and restarted on demand, and re-enabling the object
 * scales it back through the return tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BtnAnimatorOnClick : MonoBehaviour
{
    private Button btn;
    public GameObject animatorObj;
    public float scale = 0.8f;
    public float time = 0.1f;
    private Vector3 tempScale;
    private bool isInit;

    private Tweener tween;
    private Tweener backTween;

    private void Start()
    {
        tempScale = animatorObj.transform.localScale;
        btn = GetComponentInChildren<Button>();
        btn.onClick.AddListener(Play);
        tween = animatorObj.transform.DOScale(new Vector3(scale, scale, scale), time).OnComplete(() =>
        {
            animatorObj.transform.DOScale(tempScale, time);
        });
        tween.SetAutoKill(false);
        tween.Pause();

        backTween = animatorObj.transform.DOScale(tempScale, time);
        backTween.SetAutoKill(false);
        backTween.Pause();
        isInit = true;
    }
    /// <summary>
    /// OnEnable runs before Start on the first activation, so isInit is still false then and this
    /// only acts on later re-enables.
    /// </summary>
    private void OnEnable()
    {
        Back();
    }
    public void Play()
    {
        if (isInit)
        {
            tween.Restart();
        }
    }
    public void Back()
    {
        if(isInit)
        {
            backTween.Restart();
        }
    }
}
