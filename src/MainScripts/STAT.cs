/// <summary>
/// Stat identifiers 0 to 7, with Null as 8.
/// </summary>
public enum STAT
{
    Damage, FireRate, CriticalRate, CriticalDamage, ProjectileCount, Knockback, Health, Mana,
    Null
}
