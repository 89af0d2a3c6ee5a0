/*
 * On Awake, sets the sprite's _BlendColor shader property to black through a property block,
 * leaving the shared material unchanged.
 */
using UnityEngine;

public class SetSpritePropertyBlock : MonoBehaviour
{
    private void Awake()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        MaterialPropertyBlock props = new MaterialPropertyBlock();

        spriteRenderer.GetPropertyBlock(props);
        props.SetColor("_BlendColor", Color.black);
        spriteRenderer.SetPropertyBlock(props);
    }
}
