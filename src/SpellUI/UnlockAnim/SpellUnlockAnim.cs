/*
 * Unlock animation for a spell row that first switches to the spell tab and the row's tier page,
 * waiting after each switch, before the shared unlock effect plays. SaveUnlock marks the spell
 * unlocked and saves, unless testing is set or the spell is already marked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpellUnlockAnim : GameObjectUnlockAnim<SpellUI>
{
	[SerializeField]
	float tabSwitchTime = .3f;
	[SerializeField]
	float tierSwitchTime = .3f;

	[SerializeField]
	Shop shop;
	[SerializeField]
	SpellUIList spellList;

	[SerializeField]
	bool testing;

	protected override void OnAnimPreEnd()
	{
		if (unlockAnimQueue.IsQueuing() == false)
		{
			onAnimPreEnd.Invoke();
		}
	}

	IEnumerator RunAnim()
	{
		if (shop.IsTab(Shop.Tab.SPELL) == false)
		{
			shop.SwitchTab(Shop.Tab.SPELL);
			yield return new WaitForSecondsRealtime(tabSwitchTime);
		}

		// tier is 1-based, while tier pages are 0-based.
		if (spellList.IsShowingTier(unlock.tier - 1) == false)
		{
			spellList.OnTierButton(unlock.tier - 1);
			yield return new WaitForSecondsRealtime(tierSwitchTime);
		}

		base.UnlockBeginAnim();
	}

	protected override void UnlockBeginAnim()
	{
		StartCoroutine(RunAnim());
	}

	protected override void SaveUnlock()
	{
		if (testing == false && GameData.spell.data.spellUnlocked[(int)unlock.id] == false)
		{
			GameData.spell.data.spellUnlocked[(int)unlock.id] = true;
			GameData.spell.Save();
		}
	}
}
