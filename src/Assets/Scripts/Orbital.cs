/*
 * Adds a status colour manager at Awake and flashes the immune colour on each reported projectile
 * hit.
 */
using UnityEngine;

public class Orbital : MonoBehaviour
{
    StatusEffectColorManager colorManager;
    void Awake()
    {
        colorManager = gameObject.AddComponent<StatusEffectColorManager>();
    }

    public void OnProjectileHit()
    {
        colorManager.OnHitEffect(StatusEffectColor.onImmune);
    }
}
