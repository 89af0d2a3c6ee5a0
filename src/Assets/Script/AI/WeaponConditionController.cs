/*
 * Each time Load runs, it calls the base Load and then sets the inherited condition to whether the
 * equipped weapon's id equals weaponID.
 */
using UnityEngine;

public class WeaponConditionController : ConditionalShooterController
{
    [SerializeField] private int weaponID;

    public override void Load(float playerDamage, int level)
    {
        base.Load(playerDamage, level);
        condition = GameData.weapon.data.GetEquippedWeapon().id == weaponID;
    }
}
