/*
 * Lucifer's attack loop. Each finished attack teleports Lucifer, and the frenzy counter makes
 * later attacks faster. After frenzyCount attacks the speed resets, frenziedDamage grows by the
 * base damage, and Lucifer teleports back to the spawn column and then moves. Before that point,
 * it teleports along its current x and comes back to this state.
 */
using UnityEngine;

public class LuciferAttackState : EnemyAttackMoveState
{
    [SerializeField] private LuciferTeleportState teleportState;
    [SerializeField] private int frenzyCount = 10;
    [SerializeField] private float speedIncrement = 1.5f;
    private float speed = 1.00f;
    private int frenzyCounter;
    private int frenziedDamage;

    public override void OnEnemyAwake()
    {
        base.OnEnemyAwake();

        // frenziedDamage is set only here, so the damage gained from each frenzy carries over
        // between attack cycles.
        frenziedDamage = damage;
        frenzyCounter = 0;
    }

    public void ResetFrenzy()
    {
        frenzyCounter = 0;
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        anim.SetTrigger("Attack");
        // Speed grows geometrically: with an increment of 1.5 and a counter of 2, the animation
        // speed is 1.5^2 = 2.25 before the movement multiplier.
        SetSpeed(Mathf.Pow(speedIncrement, frenzyCounter));
    }

    private void SetSpeed(float speed)
    {
        this.speed = speed;
        anim.SetFloat("Speed", speed * enemy.movementMultiplier);
    }

    /// <summary>
    /// Rescales the stored frenzy speed by the new movement percent, so slows and frenzy combine.
    /// </summary>
    public override void OnEnemySetMovementSpeed(float percent)
    {
        anim.SetFloat("Speed", speed * percent);
    }

    public void OnLuciferAttack()
    {
        enemy.OnBaseHit(frenziedDamage, true);
    }

    public void OnLuciferAttackAnimEnd()
    {
        frenzyCounter++;
        if (frenzyCounter >= frenzyCount)
        {
            SetSpeed(1.00f);
            // With damage 1, each completed frenzy of 10 attacks raises frenziedDamage from 1 to
            // 2, then to 3, and so on.
            frenziedDamage += damage;
            frenzyCounter = 0;

            teleportState.Teleport();
            teleportState.nextState = moveState;
        }
        else
        {
            teleportState.Teleport(transform.position.x);
            // activeState is still this attack state at this point, so Lucifer resumes attacking
            // after the teleport.
            teleportState.nextState = enemy.activeState;
        }

        enemy.ChangeState(teleportState);
    }

    /// <summary>
    /// The hit timer is left unused, so attacks repeat only through the teleport cycle, while
    /// UpdateState still checks for knockback.
    /// </summary>
    protected override void UpdateAttack()
    {
        // DO NOT UPDATE ATTACK
    }
}
