/*
 * Serializable damage-over-time settings; InitDoT spreads the total damage evenly over the whole
 * ticks that fit in the duration.
 */
using UnityEngine;

[System.Serializable]
public struct DoTEffect
{
    public float tickRate;
    public float damagePerTick;
    public float duration;
    public Color damageColor;
    public Color statusEffectColor;

    public int GetNumTicks()
    {
        return (int)(duration / tickRate);
    }

    public void InitDoT(float damage, float duration, float tickRate)
    {
        this.duration = duration;
        this.tickRate = tickRate;
        // Tick count is truncated: 10 damage over 2.5 s at 1 s ticks gives 2 ticks of 5 damage
        // each.
        this.damagePerTick = damage / GetNumTicks();
    }
}
