/*
 * Base for spell hit areas: a collider tagged Enemy that enters is passed to OnHitEnemy, which
 * subclasses override to apply damage and effects. DamageEnemy shows floating text only when the
 * enemy accepts the spell hit. SetStats fixes damage as the damage stat times the statsheet's base
 * damage.
 */
using UnityEngine;

public class SpellTrigger : MonoBehaviour
{
	private static string enemyTag = "Enemy";

    private SpellStatsheet stats;

    [SerializeField] public float damage;
    [SerializeField] protected Color damageColor;

    protected virtual void OnHitEnemy(EnemyBase enemy) { }
    protected virtual bool DamageEnemy(EnemyBase enemy, float damage)
    {
        if (enemy.OnSpellHit(damage) == true)
        {
            // The text shows damage truncated to an int, e.g. 12.7 shows as 12.
            WorldCanvas.AddDamageText(enemy.GetCenterPosition(), (int)damage, damageColor);
            return true;
        }
        return false;
    }

	void  OnTriggerEnter2D( Collider2D other )
	{
		if (other.CompareTag(enemyTag))
        {
            OnHitEnemy(other.GetComponent<EnemyBase>());
        }
	}

    public virtual void SetStats(SpellStatsheet stats)
    {
        this.stats = stats;
        this.damage = (stats.GetStat("damage") * stats.baseDamage);
    }
    public float GetStat(string statName)
    {
        if (stats != null)
        {
            // Reads 0 until SetStats has supplied a statsheet.
            return stats.GetStat(statName);
        }
        return 0f;
    }
    public void SetDamage(float damage)
    {
        this.damage = damage;
    }
}
