/*
 * Breath attack that shows the breath effect and damages the base every hitRate seconds, with
 * camera shake but no sparks. After breathTime it switches to nextState, and leaving the state
 * hides the effect again.
 */
using UnityEngine;

public class DragonBreathState : EnemyState
{
    [SerializeField] int breathDamage = 10;
    [SerializeField] DragonMovementState nextState;
    [SerializeField] float hitRate = 1;
    [SerializeField] float breathTime = 3;
    private float hitTimer;
    private float breathTimer;
    [SerializeField] Animator breathAnim;
    [SerializeField] CameraShakeParameters cameraShake;
    public override void OnStateEnter()
    {
        base.OnStateEnter();
        breathAnim.gameObject.SetActive(true);
        anim.SetTrigger("Attack");
        hitTimer = 0;
        breathTimer = 0;
    }

    public override void UpdateState()
    {
        breathTimer += Time.deltaTime;
        hitTimer += Time.deltaTime;

        // Subtracting hitRate keeps leftover time. With hitRate 1 and breathTime 3 that gives
        // about three hits, the last in the same frame that changes state.
        if (hitTimer > hitRate)
        {
            enemy.OnBaseHit(breathDamage, false);
            CameraShaker.Shake(cameraShake);
            hitTimer -= hitRate;
        }

        if (breathTimer > breathTime)
        {
            enemy.ChangeState(nextState);
        }
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        breathAnim.gameObject.SetActive(false);
    }
}
