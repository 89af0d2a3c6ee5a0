/*
 * Clones the store prefab, takes its T component and applies the asset's rarity, label text and
 * gradient, icon, icon colour and cost.
 */
using UnityEngine;
using TMPro;

public abstract class StoreRarityItemData<T> : StoreItemData where T : RarityPurchase
{
	[SerializeField] protected Color iconColor = Color.white;
	[SerializeField] protected TMP_ColorGradient textGradient;
	[SerializeField] protected RARITY rarity;
	[SerializeField] protected int cost;

	public override GameObject Instantiate(Store store, Transform content)
	{
		// The prefab must carry a T, since the component is used without a null check.
		T item = base.Instantiate(store, content).GetComponent<T>();

		item.SetStore(store);
		item.SetRarity(rarity);
		item.SetRarityText(RarityDirectory.GetName(rarity)).colorGradientPreset = textGradient;
		item.SetIcon(icon);
		item.SetIconColor(iconColor);
		item.SetCost(cost);

		return item.gameObject;
	}
}
