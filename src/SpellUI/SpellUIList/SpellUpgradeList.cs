/*
 * Creates maxSlots attribute rows in Awake and fills them from a list, either as before and after
 * values for an upgrade or as the starting value for an unlock. Rows past the list's length are
 * hidden, and list entries past maxSlots are never shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpellUpgradeList : MonoBehaviour
{
	[SerializeField]
	int maxSlots = 6;

	List<SpellUpgradeUI> upgradeUI = new List<SpellUpgradeUI>();
	[SerializeField]
	float advance = 38f;

	void Awake()
	{
		for (int i = 0; i < maxSlots; i++)
		{
			GameObject clone = Instantiate(SpellUpgradePrefab);
			// Rows stack downward by advance, so with 38, slot 2 sits at y = -76.
			clone.transform.localPosition = new Vector3(0f, i * -advance, 0f);
			clone.transform.SetParent(transform, false);
			clone.SetActive(false);

			upgradeUI.Add(clone.GetComponent<SpellUpgradeUI>());
		}
	}

	[SerializeField]
	GameObject SpellUpgradePrefab;

	public void SetUpgrades(List<UpgradableAttribute> statList, int level)
	{
		for (int i = 0; i < maxSlots; i++)
		{
			if (i < statList.Count)
			{
				upgradeUI[i].gameObject.SetActive(true);
				// Pairs the value at the current level with the next one; for example, level 2
				// shows GetString(2) and GetString(3).
				upgradeUI[i].SetUpgrade(statList[i].statName, statList[i].statValue.GetString(level), statList[i].statValue.GetString(level + 1));
			}
			else
			{
				upgradeUI[i].gameObject.SetActive(false);
			}
		}
	}

	public void SetUnlocks(List<UpgradableAttribute> statList)
	{
		for (int i = 0; i < maxSlots; i++)
		{
			if (i < statList.Count)
			{
				upgradeUI[i].gameObject.SetActive(true);
				upgradeUI[i].SetUnlock(statList[i].statName, statList[i].statValue.GetString(1));
			}
			else
			{
				upgradeUI[i].gameObject.SetActive(false);
			}
		}
	}
}
