/*
 * Creates a ruby-priced resource item whose amount is read from an equation at the player's
 * highest stage.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New ScaledResourcePurchase", menuName = "Store/ScaledResourcePurchase")]
public class StoreScaledResourceData : StoreBaseResourceData
{
	[SerializeField] private SimpleEquation value;

	public override GameObject Instantiate(Store store, Transform content)
	{
		ResourceStorePurchase item = base.Instantiate(store, content).GetComponent<ResourceStorePurchase>();

		item.SetStore(store);
		// Set before SetValue so the label uses this type's unit.
		item.SetPurchaseType(resource);
		item.SetIcon(icon);
		item.SetDescription(desc);
		switch (resource)
        {
			// The equation is evaluated at maxStage - 1. Gold and elixir are scaled by a skill
			// multiplier and truncated: 1000 with 1.5 gives 1500, and 1000.9 gives 1000.
			case Resource.GOLD: item.SetValue((int)(value.GetY(GameData.statistic.data.maxStage - 1) * GameData.GetSkillStat(SKILL.Active_Gold_Multiplier))); break;
			case Resource.ELIXIR: item.SetValue((int)(value.GetY(GameData.statistic.data.maxStage - 1) * GameData.GetSkillStat(SKILL.Elixir_Multiplier))); break;
			default: item.SetValue((int)value.GetY(GameData.statistic.data.maxStage - 1)); break;
		}
		item.SetCost(cost);
		item.SetPurchaseAnimCount(purchaseAnimCount);

		return item.gameObject;
	}
}
