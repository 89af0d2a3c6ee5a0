/*
 * Sells a random weapon of this item's rarity for rubies. The slot check runs before the
 * confirmation popup. The ruby balance is checked again only on confirm, and if it is too low,
 * confirming does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class WeaponPurchase : RarityPurchase
{
    [SerializeField] private WeaponPool weaponPool;

    protected override string GetPurchaseName()
    {
        return "Weapon";
    }

    public override void Purchase()
    {
        if (store.GetWeaponTab().HasEmptySlot() == true)
            base.Purchase();
        else
        {
            store.SetConfirmationPopup("Insufficient Slots", "<b><color=red>Insufficient slots available.</color></b> Free up some space by selling weapons or expanding slots.", null);
        }
    }

    protected override void OnPurchase()
    {
        // This check runs at confirm time, not when the popup opens.
        if (GameData.resource.data.ruby >= cost)
        {
            Shop.SpendRuby(cost);
            GameData.resource.Save();

            //add to the weapon
            int index = weaponPool.GetFromPool(rarity);

            store.GetWeaponTab().AddWeapon(index);
            store.GetWeaponAnim().SetWeapon(GameDirectory.weapon.Get(index));

            store.GetWeaponAnim().OnAnimBegin(true);
        }
    }
}
