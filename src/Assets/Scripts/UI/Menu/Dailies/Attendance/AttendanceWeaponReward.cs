/*
 * Attendance day reward that marks the day claimed, draws a weapon of the configured rarity from
 * the pool, adds it to the weapon tab, and plays its reveal animation.
 */
using UnityEngine;

public class AttendanceWeaponReward : AttendanceRewardUI {
    [SerializeField]
    private RARITY rarity;

    [SerializeField]
    private WeaponRevealAnim revealAnim;
    [SerializeField]
    private WeaponTab tab;
    [SerializeField]
    private WeaponPool weaponPool;

    public override void OnClaim() {
        base.OnClaim();

        int weaponID = weaponPool.GetFromPool(rarity);
        tab.AddWeapon(weaponID);

        revealAnim.SetWeapon(GameDirectory.weapon.Get(weaponID));
        revealAnim.OnAnimBegin(true);
    }
}
