/*
 * Walks until x reaches toChargePosition, then pins x there and hands off to an idle state. The
 * follow-up is chosen at random: summoning with probability summonChance, otherwise charging.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class GatekeeperMovementState : EnemyMovementState
{
    [SerializeField] private float toChargePosition = 7.5f;
    [SerializeField] private EnemyIdleState nextState;
    [SerializeField] private GatekeeperChargeState chargeState;
    [SerializeField] private GatekeeperSummonState summonState;
    [SerializeField] private float summonChance = 0.5f;

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        anim.SetBool("Move", true);
    }

    public override void UpdateState()
    {
        if (transform.position.x <= toChargePosition)
        {
            // Clamping to toChargePosition removes any overshoot from the last frame's movement.
            transform.position = new Vector3(toChargePosition, transform.position.y, transform.position.z);

            // With summonChance 0.5 each arrival has an even chance to summon; with 0 it always
            // charges.
            if (Random.Range(0f, 1f) < summonChance)
            {
                nextState.nextState = summonState;
            }
            else
            {
                nextState.nextState = chargeState;
            }
            enemy.ChangeState(nextState);
        }
        else
        {
            base.UpdateState();
        }
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        anim.SetBool("Move", false);
    }
}
