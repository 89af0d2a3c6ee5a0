/*
 * Store item asset that creates a weapon purchase by rarity.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New WeaponPurchase", menuName = "Store/WeaponPurchase")]
public class StoreWeaponData : StoreRarityItemData<WeaponPurchase>
{
}
