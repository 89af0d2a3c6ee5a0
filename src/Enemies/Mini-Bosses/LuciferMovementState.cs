/*
 * Plays the Move animation while Lucifer walks, and resets the attack frenzy when the walk ends,
 * so each attack cycle starts slow.
 */
using UnityEngine;

public class LuciferMovementState : EnemyRangedMovementState
{
    [SerializeField] private LuciferAttackState attackState;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        anim.SetBool("Move", true);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        anim.SetBool("Move", false);
        attackState.ResetFrenzy();
    }
}
