/*
 * Interrupts breath or channelling with hitState when a spell hit lands. Spell hits in any other
 * state change nothing here.
 */
using UnityEngine;

public class DragonBoss : BossBase
{
    [SerializeField] DragonChannelingState channelingState;
    [SerializeField] DragonBreathState breathState;
    [SerializeField] BossHitState hitState;
    protected override void OnSpellHitResponse()
    {
        if (activeState == breathState || activeState == channelingState)
        {
            ChangeState(hitState);
        }
    }    
}
