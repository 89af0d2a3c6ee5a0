/*
 * Stores the scene-wide tint colors and hit-flash duration in one component whose Awake saves it
 * as the static instance, so the static getters work only after that Awake has run.
 * StatusEffectColorInfo is a plain serializable record describing a tint.
 */
using System;
using UnityEngine;

[Serializable]
public class StatusEffectColorInfo
{
    public enum StatusEffectColorType
    {
        Type_Default, Type_SineWave, Type_No_Overwrite
    }

    public StatusEffectColorType type;
    public Color color;
    public float duration;
    public int layer;
}

public class StatusEffectColor : MonoBehaviour
{
    /// <summary>
    /// Tint priority order, where a lower value overrides a higher one and Null means no tint; the
    /// first three values index the manager's per-layer counters.
    /// </summary>
    public enum Layer
    {
        OnHit, OnFrozen, OnSlow, Null
    }

    private static StatusEffectColor instance;
    [SerializeField] private float _onHitDuration = 0.2f;
    [SerializeField] private Color _onHit;
    [SerializeField] private Color _onImmune;
    [SerializeField] private Color _onFrozen;
    [SerializeField] private Color _onSlow;

    private void Awake()
    {
        instance = this;
    }

    public static float onHitDuration => instance._onHitDuration;
    public static Color onHit => instance._onHit;
    public static Color onImmune => instance._onImmune;
    public static Color onFrozen => instance._onFrozen;
    public static Color onSlow => instance._onSlow;
}
