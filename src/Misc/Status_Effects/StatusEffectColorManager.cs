/*
 * Tints one enemy's sprite through a _BlendColor material property, choosing between hit, frozen
 * and slow tints. Each effect runs as a coroutine that counts itself in its layer's counter, and
 * it paints only while no lower-numbered layer is active. Black means no tint. A layer clears the
 * tint when its last coroutine ends and it is still the active layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StatusEffectColorManager : MonoBehaviour
{
    private StatusEffectColor.Layer activeLayer = StatusEffectColor.Layer.Null;
    /// <summary>
    /// Number of running coroutines per layer, indexed by the Layer enum; Null has no slot.
    /// </summary>
    private int[] layer = new int[3];
    private SpriteRenderer sr;
    private MaterialPropertyBlock property;
    /// <summary>
    /// Shared pulse value for slow tints, updated only while the slow layer is active.
    /// </summary>
    private float sin;

    /// <summary>
    /// Writing through a MaterialPropertyBlock changes only this renderer's value, leaving the
    /// shared material as it is.
    /// </summary>
    private void SetBlendColor(Color color)
    {
        sr.GetPropertyBlock(property);
        property.SetColor("_BlendColor", color);
        sr.SetPropertyBlock(property);
    }

    private void Awake()
    {
        sr = GetComponentInChildren<SpriteRenderer>();
        property = new MaterialPropertyBlock();
    }

    private void OnEnable()
    {
        // Stops leftover tint coroutines so the counters and active layer start from zero after
        // re-enabling.
        StopAllCoroutines();
        System.Array.Clear(layer, 0, layer.Length);
        activeLayer = StatusEffectColor.Layer.Null;
        SetBlendColor(Color.black);
    }

    public void OnHitEffect(Color color)
    {
        StartCoroutine(ApplyHitEffect(color, StatusEffectColor.onHitDuration));
    }

    public void OnSlowEffect(float duration)
    {
        StartCoroutine(ApplySlowEffect(StatusEffectColor.onSlow, duration));
    }

    public void OnFrozenEffect(float duration)
    {
        StartCoroutine(ApplyFrozenEffect(StatusEffectColor.onFrozen, duration));
    }

    private void Update()
    {
        if (activeLayer == StatusEffectColor.Layer.OnSlow)
        {
            // Oscillates between 0.25 and 0.75 at 8 radians per second of level time, and is used
            // as the slow tint's alpha.
            sin = Mathf.Sin(Time.timeSinceLevelLoad * 8.0f) * 0.25f + 0.5f;
        }
    }

    private IEnumerator ApplyFrozenEffect(Color color, float duration)
    {
        // Counted at the start so that another freeze ending earlier does not clear the tint while
        // this one runs.
        layer[(int)StatusEffectColor.Layer.OnFrozen]++;

        // Start on this effect
        float elapsedTime = 0.0f;
        while (elapsedTime < duration)
        {
            // Takes over when nothing, a slow or another freeze is showing, but never over a hit
            // flash; after the hit resets to Null, the next frame repaints the freeze.
            if ((int)activeLayer >= (int)StatusEffectColor.Layer.OnFrozen)
            {
                activeLayer = StatusEffectColor.Layer.OnFrozen;
                SetBlendColor(color);
            }
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Clears only when no other freeze remains and no other layer took over; if a hit is
        // active, that hit's own end performs the reset.
        if (--layer[(int)StatusEffectColor.Layer.OnFrozen] <= 0 && activeLayer == StatusEffectColor.Layer.OnFrozen)
        {
            activeLayer = StatusEffectColor.Layer.Null;
            SetBlendColor(Color.black);
        }
    }

    private IEnumerator ApplySlowEffect(Color color, float duration)
    {
        layer[(int)StatusEffectColor.Layer.OnSlow]++;

        // Start on this effect
        float elapsedTime = 0.0f;
        Color alpha = Color.white;
        while (elapsedTime < duration)
        {
            if ((int)activeLayer >= (int)StatusEffectColor.Layer.OnSlow)
            {
                activeLayer = StatusEffectColor.Layer.OnSlow;
                // Multiplying by white with alpha sin keeps the RGB and pulses only the alpha.
                alpha.a = sin;
                SetBlendColor(color * alpha);
            }
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        if (--layer[(int)StatusEffectColor.Layer.OnSlow] <= 0 && activeLayer == StatusEffectColor.Layer.OnSlow)
        {
            activeLayer = StatusEffectColor.Layer.Null;
            SetBlendColor(Color.black);
        }
    }

    private IEnumerator ApplyHitEffect(Color color, float duration)
    {
        // OnHit is the lowest layer and activeLayer is never below it, so this check always passes
        // and a hit flash always takes over.
        if ((int)activeLayer >= (int)StatusEffectColor.Layer.OnHit)
        {
            layer[(int)StatusEffectColor.Layer.OnHit]++;
            activeLayer = StatusEffectColor.Layer.OnHit;
            SetBlendColor(color);
            yield return new WaitForSeconds(duration);
            // If another hit started meanwhile, the counter stays above zero and the later hit's
            // end clears the tint; any running freeze or slow repaints on its next frame.
            if (--layer[(int)StatusEffectColor.Layer.OnHit] <= 0 && activeLayer == StatusEffectColor.Layer.OnHit)
            {
                activeLayer = StatusEffectColor.Layer.Null;
                SetBlendColor(Color.black);
            }
        }
    }
}
