/*
 * Attack state whose hits grow with each consecutive strike. The wait before the next Attack
 * trigger scales with the streak, damage is damage raised to the streak, and camera shake adds one
 * step of addCameraShake per earlier hit.
 */
using UnityEngine;

public class AncientAttackState : EnemyAttackMoveState
{
    [SerializeField] CameraShakeParameters baseCameraShake;
    [SerializeField] CameraShakeParameters addCameraShake;

    int hitStreak = 1;

    CameraShakeParameters cameraShake = new CameraShakeParameters();
    public override void OnStateEnter()
    {
        base.OnStateEnter();
        // Starting the timer at hitRate makes the first attack trigger on the first update, since
        // any positive frame time exceeds hitRate * 1.
        hitTimer = hitRate;
        hitStreak = 1;
    }

    protected override void UpdateAttack()
    {
        hitTimer += Time.deltaTime;
        if (hitTimer > hitRate * hitStreak)
        {
            anim.SetTrigger("Attack");
            hitTimer -= hitRate * hitStreak;
        }
    }

    public override void OnEnemyAttack()
    {
        // With damage 2, the first three hits deal 2, 4 and 8. The int cast truncates fractional
        // results.
        enemy.OnBaseHit((int)Mathf.Pow(damage, hitStreak), true);

        cameraShake.shakeAmount = baseCameraShake.shakeAmount + addCameraShake.shakeAmount * (hitStreak - 1);
        cameraShake.shakeDecay = baseCameraShake.shakeDecay + addCameraShake.shakeDecay * (hitStreak - 1);
        cameraShake.shakeDuration = baseCameraShake.shakeDuration + addCameraShake.shakeDuration * (hitStreak - 1);

        CameraShaker.Shake(cameraShake);
        hitStreak++;
    }
}
