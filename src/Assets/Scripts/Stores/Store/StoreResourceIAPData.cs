/*
 * Creates a real-money resource item. The base call already configures it as a resource purchase,
 * so the prefab must carry ResourceStoreIAP.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New ResourceIAPurchase", menuName = "Store/ResourceIAPurchase")]
public class StoreResourceIAPData : StoreResourceData
{
	[SerializeField] private string productID = "";

	public override GameObject Instantiate(Store store, Transform content)
	{
		ResourceStoreIAP item = base.Instantiate(store, content).GetComponent<ResourceStoreIAP>();

		item.SetStore(store);
		item.SetPurchaseType(resource);
		item.SetIcon(icon);
		item.SetDescription(desc);
		item.SetValue(value);
		item.SetPurchaseAnimCount(purchaseAnimCount);
		// Runs last, so when the product is found the store's localized price replaces the cost
		// text the base set.
		item.SetProductID(productID);

		return item.gameObject;
	}
}
