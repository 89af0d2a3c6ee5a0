/*
 * Nothing happens until SetTarget gives the spell a target. Each frame after that, the spell
 * follows the enemy's center. Once hitDelay seconds have passed, it deals damage scaled by the
 * target's multiplier, clears the target and calls Destroy on its PooledObject.
 */
using UnityEngine;

// A spell that appears on one enemy and hits it after a delay, then goes back to its pool.
public class TargetedEnemySpell : MonoBehaviour
{
    [SerializeField] private float hitDelay = 0.3f;
    [SerializeField] private Color damageColor = Color.white;

    private EnemyBase target;
    private float damage;
    private float timer;

    public void SetTarget(EnemyBase target, float damage)
    {
        this.target = target;
        this.damage = damage;
        timer = 0f;
        transform.position = target.GetCenterPosition();
    }

    private void Update()
    {
        if (target == null)
        {
            return;
        }

        transform.position = target.GetCenterPosition();
        timer += Time.deltaTime;
        if (timer >= hitDelay)
        {
            // With damage 10 and a multiplier of 1.5, hit is 15. The damage text shows (int)hit
            // and appears only when the target is alive and OnProjectileHit returns true.
            float hit = damage * target.GetDamageMultiplier();
            if (!target.IsDead() && target.OnProjectileHit(hit))
            {
                WorldCanvas.AddDamageText(target.GetCenterPosition(), (int)hit, damageColor);
            }
            // After the target is cleared, the null check at the top of Update keeps a reused
            // instance idle until SetTarget is called again.
            target = null;
            GetComponent<PooledObject>().Destroy();
        }
    }
}
