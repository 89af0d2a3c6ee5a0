/*
 * Unlock animation for a shop tab button. The effect plays on the button first, and after
 * tabSwitchTime the shop switches to that tab if it is not already open. Closing marks the tab
 * unlocked in resource data and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TabUnlockAnim : GameObjectUnlockAnim<ShopTabButton>
{
	[SerializeField]
	Shop shop;

	[SerializeField]
	float tabSwitchTime = .3f;

	[SerializeField]
	bool testing;

	IEnumerator RunAnim()
	{
		base.UnlockBeginAnim();

		if (shop.IsTab(unlock.tab) == false)
		{
			yield return new WaitForSecondsRealtime(tabSwitchTime);
			shop.SwitchTab(unlock.tab);
		}
	}

	protected override void UnlockBeginAnim()
	{
		StartCoroutine(RunAnim());
	}

	protected override void OnAnimPreEnd()
	{
		if (unlockAnimQueue.IsQueuing() == false)
		{
			onAnimPreEnd.Invoke();
		}
	}

	protected override void SaveUnlock()
	{
		if (testing == false && GameData.resource.data.tabUnlocked[(int)unlock.tab] == false)
		{
			GameData.resource.data.tabUnlocked[(int)unlock.tab] = true;
			GameData.resource.Save();
		}
	}
}
