/*
 * Shows a ruby purchase prompt and runs the given action only if the player can still afford it
 * when confirming; otherwise onPurchaseFail fires.
 */
using UnityEngine;
using UnityEngine.Events;

using TMPro;
using UnityEngine.UI;

public class PurchasePopup : MonoBehaviour
{
    private UnityEvent onPurchase = new UnityEvent();

    [SerializeField]
    private CanvasEvents canvasEvent;

    [SerializeField]
    private TextMeshProUGUI headerText;

    [SerializeField]
    private Text descText;

    [SerializeField]
    private Text costText;

    [SerializeField]
    private UnityEvent onPurchaseFail;

    private int cost;

    public void SetPurchasePopup(string header, string desc, int cost, UnityAction onPurchase)
    {
        headerText.text = header;
        descText.text = desc;
        this.cost = cost;
        // Clearing first keeps only the latest action, so an earlier popup's purchase can't run.
        this.onPurchase.RemoveAllListeners();
        this.onPurchase.AddListener(onPurchase);
        costText.text = cost.ToString();
        // The red cost warns up front but does not block; OnPurchase checks the balance again at
        // tap time.
        if (GameData.resource.data.ruby >= cost)
        {
            costText.color = Color.white;
        }
        else
        {
            costText.color = Color.red;
        }
        canvasEvent.Enable();
    }

    public void OnPurchase()
    {
        if (GameData.resource.data.ruby >= cost)
        {
            onPurchase.Invoke();
        }
        else
        {
            onPurchaseFail.Invoke();
        }
        // Cleared after either outcome so a stale action can't fire on a later tap.
        onPurchase.RemoveAllListeners();
        canvasEvent.Disable();
    }
}
