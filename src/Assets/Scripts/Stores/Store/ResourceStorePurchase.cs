/*
 * Sells a fixed amount of one resource for rubies. The Set methods configure and label the item,
 * GetValueString gives its coloured name, and OnPurchase pays and grants it.
 */
using UnityEngine;
using TMPro;

public class ResourceStorePurchase : StorePurchase
{
	[SerializeField] protected TextMeshProUGUI descText;
	[SerializeField] private TextMeshProUGUI valueText;

	protected Resource purchaseType;
	protected int value;
    protected int purchaseAnimCount;

    public void SetDescription(string desc)
	{
		descText.text = desc;
	}

	/// <summary>
	/// Must be called before SetValue, since the value label's wording depends on the type.
	/// </summary>
	public void SetPurchaseType(Resource purchaseType)
	{
		this.purchaseType = purchaseType;
	}

	public void SetValue(int value)
	{
		this.value = value;
		valueText.text = GetRawValueString();
	}

	public void SetPurchaseAnimCount(int purchaseAnimCount)
    {
		this.purchaseAnimCount = purchaseAnimCount;
    }

	/// <summary>
	/// Builds "amount name": crates and tickets take a plural suffix, while the other types use a
	/// fixed word.
	/// </summary>
	protected string GetRawValueString()
    {
		switch (purchaseType)
		{
			case Resource.GOLD: return value.ToString() + " Gold";
			case Resource.ELIXIR: return value.ToString() + " Elixir";
			case Resource.CRATE: return value.ToString() + " Weapon Crate" + GetPlural(value);
			case Resource.TICKET: return value.ToString() + " Hero Ticket" + GetPlural(value);
			case Resource.RUBY: return value.ToString() + " Rubies";
			default: return string.Empty;
		}
	}

	private static string GetPlural(int value)
	{
		// Only values above 1 take "s", so both 0 and 1 read as singular.
		return value > 1 ? "s" : "";
	}

	protected override string GetValueString()
	{
		// Gives the same text as GetRawValueString wrapped in a per-resource colour and bold tag.
		// Unlisted types give an empty string.
		switch (purchaseType)
		{
			case Resource.GOLD: return "<color=yellow><b>" + GetRawValueString() + "</b></color>";
			case Resource.ELIXIR: return "<color=#ff00ff><b>" + GetRawValueString() + "</b></color>";
			case Resource.CRATE: return "<color=green><b>" + GetRawValueString() + "</b></color>";
			case Resource.TICKET: return "<color=#ffa500><b>" + GetRawValueString() + "</b></color>";
			case Resource.RUBY: return "<color=red><b>" + GetRawValueString() + "</b></color>";
			default: return string.Empty;
		}
	}

	protected override void OnPurchase()
	{
		// With too few rubies the purchase does nothing.
		if (GameData.resource.data.ruby >= cost)
		{
			Shop.SpendRuby(cost);
			Shop.AddResource(purchaseType, value);
			GameData.resource.Save();
			// The resource bar animation starts from this item's position.
			store.GetResourceBar(purchaseType).PurchaseAnim(transform.position, purchaseAnimCount);
		}
	}
}
