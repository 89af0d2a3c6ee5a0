/*
 * Sells a paid weapon-and-hero pack through in-app purchasing. SetProductID registers the item
 * with StoreIAP and fills in the localized price. Buying is blocked while the weapon tab has no
 * free slot. When StoreIAP sends a purchase with the matching ID, one weapon and one hero of this
 * item's rarity are drawn, added and revealed in sequence.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using TMPro;
using UnityEngine.Events;

public class WeaponHeroPackPurchase : RarityPurchase
{
    [SerializeField] private WeaponPool weaponPool;
    [SerializeField] private HeroPool heroPool;
    [SerializeField] private TextMeshProUGUI currencyText;
    [SerializeField] private Button purchaseButton;

    /// <summary>
    /// Stays empty until SetProductID is called, so until then no purchase can match.
    /// </summary>
    private string productID = "";

    protected override string GetPurchaseName()
    {
        return "Weapon & Hero Pack";
    }

    public void SetProductID(string productID)
    {
        this.productID = productID;

        SetProduct(StoreIAP.InitializePurchase(this, productID));
    }

    private void SetProduct(Product product)
    {
        if (product != null)
        {
            // The price is formatted as currency for the current culture, and the store's ISO
            // currency code is shown beside it.
            costText.text = product.metadata.localizedPrice.ToString("C");
            currencyText.text = product.metadata.isoCurrencyCode;
            purchaseButton.interactable = product.availableToPurchase;
        }
        else
        {
            // A null product, not loaded or not found, leaves the button disabled.
            purchaseButton.interactable = false;
        }
    }

    public override bool ProcessPurchase(PurchaseEventArgs args)
    {
        // An exact ordinal match is required, so only this pack's ID triggers the reward.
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
        // The slot check happens before paying, because the pack adds a weapon.
        if (store.GetWeaponTab().HasEmptySlot() == true)
            StoreIAP.BuyProductID(productID);
        else
        {
            store.SetConfirmationPopup("Insufficient Slots", "<b><color=red>Insufficient slots available.</color></b> Free up some space by selling weapons or expanding slots.", null);
        }
    }

    private IEnumerator DoPurchaseAnim()
    {
        yield return null;

        // The hero reveal is queued behind the weapon reveal, and the weapon animation is then
        // started.
        store.GetWeaponAnim().SetQueuedAnim(store.GetHeroAnim());
        store.GetWeaponAnim().OnAnimBegin(true);
    }

    protected override void OnPurchase()
    {
        //add to the weapon
        int index = weaponPool.GetFromPool(rarity);

        store.GetWeaponTab().AddWeapon(index);
        store.GetWeaponAnim().SetWeapon(GameDirectory.weapon.Get(index));

        // The hero is drawn from the pool at the same rarity as the weapon.
        index = heroPool.GetFromPool(rarity);

        store.GetHeroTab().QueueSummon(index);
        // The reveal shows one hero, placed in slot 0.
        store.GetHeroAnim().SetRevealCount(1);
        store.GetHeroAnim().SetHero(0, GameDirectory.hero.Get(index));

        StartCoroutine(DoPurchaseAnim());
    }
}
