/*
 * Sets the sprite material's render queue to 2980, after the opaque and alpha-test queues but
 * before the default transparent queue.
 */
using UnityEngine;
/// <summary>
/// 手动Sprite设置到最前面
/// </summary>
public class SpriteFull : MonoBehaviour
{

    SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = this.GetComponent<SpriteRenderer>();
        spriteRenderer.material.renderQueue = 2980;
    }
}
