/*
 * Creates a ruby-priced resource item from the asset's fixed amount.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New ResourcePurchase", menuName = "Store/ResourcePurchase")]
public class StoreResourceData : StoreBaseResourceData
{
	[SerializeField] protected int value;

	public override GameObject Instantiate(Store store, Transform content)
	{
		ResourceStorePurchase item = base.Instantiate(store, content).GetComponent<ResourceStorePurchase>();

		item.SetStore(store);
		// The type is set before SetValue so the value label gets the right unit.
		item.SetPurchaseType(resource);
		item.SetIcon(icon);
		item.SetDescription(desc);
		item.SetValue(value);
		item.SetCost(cost);
		item.SetPurchaseAnimCount(purchaseAnimCount);

		return item.gameObject;
	}
}
