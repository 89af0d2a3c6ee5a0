/*
 * Sells one hero of the set rarity for rubies, then starts a single-hero reveal animation.
 */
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
		// Nothing happens when rubies fall short.
		if (GameData.resource.data.ruby >= cost)
		{
			Shop.SpendRuby(cost);
			GameData.resource.Save();

			// The drawn id feeds both the summon queue and reveal slot 0.
			int summonID = heroPool.GetFromPool(rarity);
			store.GetHeroTab().QueueSummon(summonID);
			store.GetHeroAnim().SetRevealCount(1);
			store.GetHeroAnim().SetHero(0, GameDirectory.hero.Get(summonID));
			store.GetHeroAnim().OnAnimBegin(true);
		}
	}
}
