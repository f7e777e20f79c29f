/*
 * When an object tagged Player leaves this trigger, the sprite turns white with an alpha of
 * 100/255, about 0.39.
 */
using UnityEngine;

public class ColorGimic : MonoBehaviour
{
    // 스프라이트 랜더러
    private SpriteRenderer render;
    void Start()
    {
        render = GetComponent<SpriteRenderer>();
    }

    void OnTriggerExit2D(Collider2D _col)
    {
        if (_col.tag.Equals("Player"))
        {
            render.color = new Color(1f, 1f, 1f, 100f / 255f);
        }
    }
}
