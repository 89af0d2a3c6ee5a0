using UnityEngine;

public class HeroPurchase : RarityPurchase
{
	[SerializeField] private HeroPool heroPool;

	protected override string GetPurchaseName()
	{
		return "Hero";
	}

	protected override void OnPurchase()
	{
		if (GameData.resource.data.ruby >= cost)
		{
			Shop.SpendRuby(cost);
			GameData.resource.Save();

			int sumID = heroPool.GetFromPool(rarity);
			store.GetHeroTab().QueueSummon(sumID);
			store.GetHeroAnim().SetRevealCount(1);
			store.GetHeroAnim().SetHero(0, GameDirectory.hero.Get(sumID));
			store.GetHeroAnim().OnAnimBegin(true);
		}
	}
}
