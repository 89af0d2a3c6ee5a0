/*
 * Shade's walking state: after timeBeforeStealth seconds of movement, scaled by the movement
 * multiplier, it switches to stealth; until then it moves and attacks like its base.
 */
using UnityEngine;

public class ShadeMovementState : EnemyMoveToAttackState
{
    [SerializeField] private float timeBeforeStealth = 5.0f;
    [SerializeField] private ShadeStealthState stealthState;
    private float timer;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        this.timer = 0.0f;
    }

    public override void UpdateState()
    {
        timer += Time.deltaTime * enemy.movementMultiplier;
        if (timer > timeBeforeStealth)
            enemy.ChangeState(stealthState);
        else
            base.UpdateState();
    }
}
