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
		string _statName;
		string _currentStat;
		string _nextStat;

		for (int i = 0; i < maxSlots; i++)
		{
			if (i < statList.Count)
			{
				_statName = statList[i].statName;
				_currentStat = statList[i].statValue.GetString(level);
				_nextStat = statList[i].statValue.GetString(level + 1);

				upgradeUI[i].gameObject.SetActive(true);
				upgradeUI[i].SetUpgrade(_statName, _currentStat, _nextStat);
			}
			else
			{
				upgradeUI[i].gameObject.SetActive(false);
			}
		}
	}

	public void SetUnlocks(List<UpgradableAttribute> statList)
	{
		string _statName;
		string _stat;

		for (int i = 0; i < maxSlots; i++)
		{
			if (i < statList.Count)
			{
				_statName = statList[i].statName;
				_stat = statList[i].statValue.GetString(1);

				upgradeUI[i].gameObject.SetActive(true);
				upgradeUI[i].SetUnlock(_statName, _stat);
			}
			else
			{
				upgradeUI[i].gameObject.SetActive(false);
			}
		}
	}
}
