/*
 * Wind-up that triggers Charge and moves to the charged movement after chargeTime.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class GatekeeperChargeState : EnemyState
{
    [SerializeField] private float chargeTime = 3f;
    [SerializeField] private GatekeeperChargedMovementState nextState;
    private float chargeTimer;

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        anim.SetTrigger("Charge");
        chargeTimer = 0;
    }

    public override void UpdateState()
    {
        // Progress is scaled by movementMultiplier, so a 50% slow doubles the wait and a
        // multiplier of 0 holds the charge.
        chargeTimer += Time.deltaTime * enemy.movementMultiplier;
        if (chargeTimer > chargeTime)
        {
            enemy.ChangeState(nextState);
        }
    }
}
