/*
 * Holds stat definitions per STAT value, and computes the projectile count and damage multiplier
 * for a projectile level. The count is capped at 4 plus GameData.GetWeaponStat("projectile").
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "StatDirectory", menuName = "Directory/StatDirectory")]
public class StatDirectory : ScriptableObject
{
    [SerializeField] private StatContent[] node = new StatContent[(int)STAT.Null];

    public StatContent Get(STAT id)
    {
        return node[(int)id];
    }

    public PlayerAttributeValue GetAttribute(STAT id)
    {
        return Get(id).value;
    }

    public static float projectileDamageGain = 0.2f;
    public static int projectilePerEveryLevel = 3;

    public static int maxProjectiles
    {
        get { return 4 + (int)GameData.GetWeaponStat("projectile"); }
    }

    public static int GetProjectileCount(int level)
    {
        if (level > 0)
        {
            // Levels 1 to 3 give 2, level 4 gives 3 and level 7 gives 4, until the cap applies.
            // Levels of 0 or below give 1.
            return Mathf.Min((((level - 1) / projectilePerEveryLevel) + 2), maxProjectiles);
        }

        return 1;
    }

    public static float GetProjectileTotalDamage(int level)
    {
        return 1 + (level * projectileDamageGain);
    }
}
