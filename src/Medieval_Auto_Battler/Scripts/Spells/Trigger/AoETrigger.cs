/// <summary>
/// While enabled, deals its damage, scaled by the enemy's multiplier, to each enemy that enters.
/// </summary>
public class AoETrigger : SpellTrigger
{
    protected override void OnHitEnemy(EnemyBase enemy)
    {
        if (enabled == true)
        {
            DamageEnemy(enemy, damage * enemy.GetDamageMultiplier());
        }
        base.OnHitEnemy(enemy);
    }
}
