/*
 * Hopping movement. A coroutine alternates between moveTime of motion, when the inherited movement
 * runs, and timeBeforeMove of rest, with both phases scaled by the movement multiplier. Reaching
 * the base switches to the attack state, and leaving this state stops the coroutine.
 */
using UnityEngine;
using System.Collections;

public class EnemyJumpToAttackState : EnemyMovementState
{
    [SerializeField] private float timeBeforeMove = 1.0f;
    [SerializeField] private float moveTime = 0.875f;
    [SerializeField] private float initialDelayPerUnitX = 0.1f;
    [SerializeField] private EnemyAttackState attackState;
    private Coroutine MoveCoroutine;
    private bool move;

    public override void OnEnemyEnable()
    {
        base.OnEnemyEnable();

        if (MoveCoroutine == null)
            MoveCoroutine = StartCoroutine(DoMoveLoop((transform.position.x - Stage.spawnOrigin.x) * initialDelayPerUnitX));
    }

    public override void OnStateEnter()
    {
        // The null check avoids a second loop when enable already started one; after an exit
        // cleared it, the loop restarts without the stagger.
        if (MoveCoroutine == null)
            MoveCoroutine = StartCoroutine(DoMoveLoop());
    }

    private IEnumerator DoMoveLoop(float delay = 0.0f)
    {
        if (delay > 0.0f)
            yield return new WaitForSeconds(delay);
        
        float timer = 0.0f;
        while (true)
        {
            anim.SetTrigger("Move");
            move = true;
            timer = 0.0f;
            while (timer < moveTime)
            {
                // Slowing the enemy stretches both phases: at a multiplier of 0.5, a 0.875 s hop
                // lasts 1.75 s.
                timer += Time.deltaTime * enemy.movementMultiplier;
                yield return null;
            }

            move = false;
            timer = 0.0f;
            while (timer < timeBeforeMove)
            {
                timer += Time.deltaTime * enemy.movementMultiplier;
                yield return null;
            }
        }
    }

    public override void UpdateState()
    {
        // Movement runs only during the hop phase, so the enemy stays still between hops.
        if (move)
            base.UpdateState();
    }

    public override void OnCollideBase()
    {
        enemy.ChangeState(attackState);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        if (MoveCoroutine != null)
        {
            StopCoroutine(MoveCoroutine);
            MoveCoroutine = null;
        }
    }
}
