/*
 * Movement state that bounces vertically between minY and maxY. On colliding with the base it
 * deals impactDamage, shakes the camera and switches to nextState.
 */
using UnityEngine;

public class BossMovementState : EnemyMovementState
{
    [SerializeField] protected EnemyState nextState;

    [SerializeField] CameraShakeParameters cameraShake;
    [SerializeField] float minY = -3.5f;
    [SerializeField] float maxY = 3.5f;
    [SerializeField] protected int impactDamage = 1;

    protected virtual void OnBaseHit()
    {
        enemy.OnBaseHit(impactDamage, true);
        CameraShaker.Shake(cameraShake);
        enemy.ChangeState(nextState);
    }

    public override void OnCollideBase()
    {
        OnBaseHit();
    }

    public override void UpdateState()
    {
        base.UpdateState();

        // Signs are set rather than flipped, so a boss still outside the band on the next frame
        // keeps heading back instead of reversing again.
        if (transform.position.y < minY)
        {
            movementSpeed.y = Mathf.Abs(movementSpeed.y);
        }
        else if (transform.position.y > maxY)
        {
            movementSpeed.y = -Mathf.Abs(movementSpeed.y);
        }
    }
}
