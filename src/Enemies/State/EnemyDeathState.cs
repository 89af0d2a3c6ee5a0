/*
 * Death state: on entry it plays the Death animation and sound, and drops a pickup whose amount
 * comes from pickupFormula at the current stage. When the animation finishes, the enemy is
 * despawned.
 */
using UnityEngine;

public class EnemyDeathState : EnemyState
{
    [SerializeField] protected Resource pickupType;
    [UnityEngine.Serialization.FormerlySerializedAs("goldFormula")]
    [SerializeField] protected SimpleEquation pickupFormula;

    public int GetGold(int stageNo)
    {
        // Only gold drops are reported; any other pickup type counts as 0.
        if (pickupType == Resource.GOLD)
            return GetPickup(stageNo);

        return 0;
    }

    protected int GetPickup(int stageNo)
    {
        // Stages are shifted by one, so stage 1 evaluates the formula at x = 0, and the result is
        // truncated to an int.
        return (int)pickupFormula.GetY(stageNo - 1);
    }

    protected void OnDeathAudio()
    {
        EnemyAudio.PlayOnDeath();
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        OnDeathEnter();
    }

    protected virtual void OnDeathEnter()
    {
        anim.SetTrigger("Death");
        OnDeathAudio();

        GoldManager.GeneratePickup(transform.position, pickupType, GetPickup(StageManager.GetStageNo()));
    }

    // Called from the Death animation's last frame
    public virtual void OnEnemyDeathAnimEnd()
    {
        enemy.Despawn();
        OnStateExit();
    }
}
