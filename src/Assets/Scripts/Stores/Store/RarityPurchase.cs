/*
 * Base for store items sold by rarity. Subclasses name the item; this class builds the coloured
 * rarity label.
 */
using UnityEngine;
using TMPro;

public abstract class RarityPurchase : StorePurchase
{
	[SerializeField] private TextMeshProUGUI rarityText;
	protected RARITY rarity;

	protected abstract string GetPurchaseName();

	public void SetIconColor(Color color)
	{
		iconImage.color = color;
	}

	/// <summary>
	/// Returns the text object so callers can style it further, as StoreRarityItemData does with a
	/// gradient.
	/// </summary>
	public TextMeshProUGUI SetRarityText(string text)
	{
		rarityText.text = text;
		return rarityText;
	}

	public void SetRarity(RARITY rarity)
	{
		this.rarity = rarity;
	}

	protected override string GetValueString()
    {
        // Wraps "RARITY name" in a colour and bold tag. Rarities not listed give an empty string.
        switch (rarity)
        {
			case RARITY.Common: return "<color=#c8c8c8><b>COMMON " + GetPurchaseName() + "</b></color>";
			case RARITY.Rare: return "<color=#00c8ff><b>RARE " + GetPurchaseName() + "</b></color>";
			case RARITY.Epic: return "<color=#ff00ff><b>EPIC " + GetPurchaseName() + "</b></color>";
			case RARITY.Legendary: return "<color=#ffc800><b>LEGENDARY " + GetPurchaseName() + "</b></color>";
			default: return string.Empty;
        }
    }
}
