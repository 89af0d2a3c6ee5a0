/*
 * Formats a projectile level as a count and a per-projectile damage percent. For example, a count
 * of 2 with total damage 2 shows "2: 100%".
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ProjectileStatContent", menuName = "Content/StatContent_Projectile")]
public class ProjectileStatContent : StatContent
{
    public override string GetString(float value)
    {
        int count = StatDirectory.GetProjectileCount((int)value);
        float damage = StatDirectory.GetProjectileTotalDamage((int)value) / count;
        return count + ": " + (damage * 100f).ToString("F0") + "%";
    }
}
