/*
 * Store entry for the remove-ads purchase. It registers its product with StoreIAP, shows the
 * localized price, and buys through StoreIAP. When the store reports this product, it records the
 * noAds flag in the saved profile and swaps the buy button for a tick. A profile that already has
 * the flag shows the tick on Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using UnityEngine.Purchasing;

public class NoAdsIAP : StorePurchase
{
    [SerializeField]
    private string productID = "com.minera.daysbygone.noads";

    [SerializeField]
    private TextMeshProUGUI currencyText;

    [SerializeField]
    private Button purchaseButton;

    [SerializeField]
    private GameObject tickGo;

    public void InitializePurchase()
    {
        SetProduct(StoreIAP.InitializePurchase(this, productID));
    }

    private void Start()
    {
        if (GameData.profile.data.noAds)
        {
            tickGo.SetActive(true);
            purchaseButton.gameObject.SetActive(false);
        }
    }

    private void SetProduct(Product product)
    {
        if (product != null)
        {
            // "C" formats with the current culture's currency symbol, while the ISO code is shown
            // separately.
            costText.text = product.metadata.localizedPrice.ToString("C");
            currencyText.text = product.metadata.isoCurrencyCode;
            purchaseButton.interactable = product.availableToPurchase;
        }
        else
        {
            // Without product data the button stays disabled.
            purchaseButton.interactable = false;
        }
    }

    public override bool ProcessPurchase(PurchaseEventArgs args)
    {
        // Matches the product id ordinally; returning false reports the purchase as not handled
        // here.
        if (string.Equals(args.purchasedProduct.definition.id, productID, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            OnPurchase();
            return true;
        }
        return false;
    }

    public override void Purchase()
    {
        StoreIAP.BuyProductID(productID);
    }

    private IEnumerator DoPurchaseAnim()
    {
        yield return null;
        tickGo.SetActive(true);
        purchaseButton.gameObject.SetActive(false);
    }

    protected override void OnPurchase()
    {
        GameData.profile.data.noAds = true;
        GameData.profile.Save();
        StartCoroutine(DoPurchaseAnim());
    }
}
