/*
 * Eases a sprite's color from the color it had at Awake toward targetColor, using SmoothStep over
 * the inherited time.
 */
using UnityEngine;

public class SpriteColorLerp : LerpComponent
{
    [SerializeField]
    private SpriteRenderer sprite;
    [SerializeField]
    private Color targetColor = Color.white;
    private Color color = Color.white;

    private void Awake()
    {
        color = sprite.color;
    }

    public override void SetLerpBegin(float speed)
    {
        
        sprite.color = color;
    }

    public override void SetLerp(float timer)
    {
        // timer / time maps elapsed time to 0..1, and SmoothStep clamps it; for example, timer 0.5
        // with time 1 gives the midpoint color.
        sprite.color = Color.Lerp(color, targetColor, Mathf.SmoothStep(0.0f, 1.0f, timer / time));
    }

    public override void SetLerpEnd(float speed)
    {
        sprite.color = targetColor;
    }
}
