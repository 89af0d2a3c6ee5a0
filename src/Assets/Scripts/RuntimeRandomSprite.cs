/*
 * Picks one random sprite for the renderer at Start, then removes this component. An empty list
 * sets the sprite to null.
 */
using System.Collections.Generic;
using UnityEngine;

public class RuntimeRandomSprite : MonoBehaviour
{
    [SerializeField] SpriteRenderer spriteRenderer;
    [SerializeField] List<Sprite> sprite;

    Sprite GetSprite(List<Sprite> sprite)
    {
        // The integer Random.Range excludes Count, so every index is valid.
        if (sprite.Count > 0) return sprite[Random.Range(0, sprite.Count)];
        else return null;
    }

    void Start()
    {
        spriteRenderer.sprite = GetSprite(sprite);
        Destroy(this);
    }
}
