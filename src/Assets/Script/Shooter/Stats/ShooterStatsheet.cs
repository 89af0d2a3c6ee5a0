/*
 * Holds one shooter's combat numbers, filled either from the player's stats or from a hero's stats
 * at a given level.
 */
using UnityEngine;

[System.Serializable]
public class ShooterStatsheet
{
    public static float baseKnockback = 0.05f;

    public float damage = 1f;
    public float knockback = 0f;
    public float critDamage = 2f;
    public float critChance = 0f;
    public float firerate = 1f;
    public int projectile = 1;

    public void Load()
    {
        damage = GameData.GetPlayerStat(STAT.Damage);
        firerate = GameData.GetPlayerStat(STAT.FireRate);
        knockback = GameData.GetPlayerStat(STAT.Knockback);
        critChance = GameData.GetPlayerStat(STAT.CriticalRate);
        // The stat is a percentage: 150 becomes a multiplier of 1.5.
        critDamage = GameData.GetPlayerStat(STAT.CriticalDamage) * 0.01f;
        projectile = (int)GameData.GetPlayerStat(STAT.ProjectileCount);
    }

    public void Load(HeroContent data, int level)
    {
        damage = data.GetStat("damage", level);
        firerate = data.GetStat("firerate", level);
        // A fire rate of 0 or less falls back to 1 / cooldown: cooldown 4 gives 0.25.
        firerate = firerate > 0f ? firerate : 1f/data.GetStat("cooldown", level);
        knockback = Mathf.Max(baseKnockback, data.GetStat("knockback", level));
        critChance = data.GetStat("crit", level);
        // Hero crits deal at least double damage, whatever the stat says.
        critDamage = Mathf.Max(2f, data.GetStat("crit_damage", level) * 0.01f);
        // Truncated, and raised to at least one projectile.
        projectile = Mathf.Max(1, (int)data.GetStat("projectile", level));
    }
}
