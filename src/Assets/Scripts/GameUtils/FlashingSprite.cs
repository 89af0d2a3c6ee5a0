/*
 * Tints a sprite back and forth between its starting color and flashColor along a sine wave whose
 * rate is flashSpeed.
 */
using UnityEngine;

public class FlashingSprite : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer sprite;
    [SerializeField]
    Color flashColor = Color.red;
    [SerializeField]
    float flashSpeed = 1;

    Color color = Color.white;

    float timer = 0;

    void Awake()
    {
        color = sprite.color;
    }

    void Update()
    {
        timer += Time.deltaTime * flashSpeed;
        sprite.color = Color.Lerp(color, flashColor, Mathf.Sin(timer) * 0.5f + 0.5f);
    }
}
