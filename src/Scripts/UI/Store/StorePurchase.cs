/*
 * Base for one store item. It holds the icon, the price and the store it belongs to. By default,
 * buying opens the store's confirmation popup, and accepting it calls OnPurchase, which subclasses
 * override. SetStore must be called before Purchase because Purchase uses the store.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using TMPro;
using UnityEngine.Events;

public class StorePurchase : MonoBehaviour
{
    [SerializeField] protected Image iconImage;
    [SerializeField] protected TextMeshProUGUI costText;
    protected Store store;
    protected int cost;

    public void SetIcon(Sprite icon) => iconImage.sprite = icon;

    public void SetCost(int cost)
    {
        this.cost = cost;
        costText.text = cost.ToString();
    }

    public void SetStore(Store store) => this.store = store;

    /// <summary>
    /// Text placed in the popup line "Purchase …?". It is empty by default.
    /// </summary>
    protected virtual string GetValueString() => string.Empty;

    /// <summary>
    /// Returns false by default, so StoreIAP moves on to the next registered item.
    /// </summary>
    public virtual bool ProcessPurchase(PurchaseEventArgs args) => false;

    public virtual void Purchase() => store.SetPurchasePopup("Confirm Purchase", "Purchase " + GetValueString() + "?", cost, OnPurchase);

    protected virtual void OnPurchase() { }
}
