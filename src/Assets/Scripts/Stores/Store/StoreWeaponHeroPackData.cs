/*
 * Creates a pack item configured by the rarity base, then adds its product id and replaces the
 * rarity label with the pack name.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New PackPurchase", menuName = "Store/PackPurchase")]
public class StoreWeaponHeroPackData : StoreRarityItemData<WeaponHeroPackPurchase>
{
	[SerializeField] private string packName = "";
	[SerializeField] private string productID = "";

	public override GameObject Instantiate(Store store, Transform content)
	{
		WeaponHeroPackPurchase item = base.Instantiate(store, content).GetComponent<WeaponHeroPackPurchase>();

		item.SetProductID(productID);
		// The gradient the base applied stays on the label.
		item.SetRarityText(packName);

		return item.gameObject;
	}
}
