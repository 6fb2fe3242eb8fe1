/*
 * Hooks the button's click to ChangeSprite, which replaces its sprite state so the highlighted,
 * pressed and disabled transitions all show Click.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSprite : MonoBehaviour
{
    public Button button;
    public Sprite Click;
    public Sprite UnClick;
    private void Start()
    {
        button.onClick.AddListener(ChangeSprite);
    }
    public void ChangeSprite()
    {
        button.spriteState = new SpriteState()
        {
            disabledSprite=Click,
            highlightedSprite=Click,
            pressedSprite=Click,
        };
    }
}
