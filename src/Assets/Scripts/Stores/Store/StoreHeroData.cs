/*
 * Store item asset that creates a hero purchase by rarity.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New HeroPurchase", menuName = "Store/HeroPurchase")]
public class StoreHeroData : StoreRarityItemData<HeroPurchase>
{
}
