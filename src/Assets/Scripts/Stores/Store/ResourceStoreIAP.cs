/*
 * Sells a resource pack for real money through StoreIAP. SetProductID registers the item and shows
 * the store's price, Purchase starts a purchase, and ProcessPurchase grants the resource when the
 * completed product id matches.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using TMPro;

public class ResourceStoreIAP : ResourceStorePurchase
{
	[SerializeField] private TextMeshProUGUI currencyText;
	[SerializeField] private Button purchaseButton;

	private string productID = "";
	public void SetProductID(string productID)
    {
		this.productID = productID;
		// When the product is found, this overwrites any cost text already set with the localized
		// price.
		SetProduct(StoreIAP.InitializePurchase(this, productID));
	}

	private void SetProduct(Product product)
	{
		if (product != null)
		{
			// "C" formats the price with the current culture's currency symbol; the ISO code is
			// shown beside it.
			costText.text = product.metadata.localizedPrice.ToString("C");
			currencyText.text = product.metadata.isoCurrencyCode;
			purchaseButton.interactable = product.availableToPurchase;
		}
		else
			purchaseButton.interactable = false;
	}

	public override bool ProcessPurchase(PurchaseEventArgs args)
	{
		// Ordinal comparison; returns false for products that belong to other items.
		if (string.Equals(args.purchasedProduct.definition.id, productID, System.StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			OnPurchase();
			return true;
		}
		else
			return false;
	}

	public override void Purchase()
	{
		StoreIAP.BuyProductID(productID);
	}

	private IEnumerator DoPurchaseAnim()
    {
		// Waits one frame before starting the bar animation.
		yield return null;
		store.GetResourceBar(purchaseType).PurchaseAnim(transform.position, purchaseAnimCount);
	}

	protected override void OnPurchase()
    {
		// No ruby cost applies here; this runs from ProcessPurchase.
		Shop.AddResource(purchaseType, value);
		GameData.resource.Save();
		StartCoroutine(DoPurchaseAnim());
    }
}
