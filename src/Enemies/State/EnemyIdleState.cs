/*
 * Plays the Idle trigger, waits idleTime seconds, then enters nextState, which other states set
 * before switching here.
 */
using UnityEngine;

public class EnemyIdleState : EnemyState
{
    [SerializeField] protected float idleTime = 2.0f;
    public EnemyState nextState;
    protected float idleTimer;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        OnIdleEnter();
        idleTimer = 0;
    }

    protected virtual void OnIdleEnter()
    {
        anim.SetTrigger("Idle");
    }

    public override void UpdateState()
    {
        idleTimer += Time.deltaTime;
        if (idleTimer > idleTime)
            enemy.ChangeState(nextState);
    }
}
