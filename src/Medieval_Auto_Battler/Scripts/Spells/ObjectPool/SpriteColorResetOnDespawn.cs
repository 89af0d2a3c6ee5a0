/*
 * Records the sprite's starting color on Awake and puts it back whenever the object is disabled,
 * so any tint applied while active does not carry into its next activation.
 */
using UnityEngine;

public class SpriteColorResetOnDespawn : MonoBehaviour
{
    private SpriteRenderer sprite;
    private Color color;

    void Awake()
    {
        sprite = GetComponent<SpriteRenderer>();
        color = sprite.color;
    }

    void OnDisable()
    {
        sprite.color = color;
    }
}
