/*
 * Shop tab that holds one StatUI per stat, indexed by the STAT enum up to STAT.Null, and keeps the
 * rows in step with saved stat levels. LoadTab wires the rows and queues reveal animations, and
 * OnIdleProgression reveals rows as the stage advances. UpgradeStat spends gold, raises the stored
 * level, refreshes the visible buttons and saves resource, stat and statistic data.
 */
using UnityEngine;
using UnityEngine.Events;

public class StatsTab : ShopTab
{
	[SerializeField]
	StatUI[] statUI = new StatUI[(int)STAT.Null];
	StatDataManager stat;
	[SerializeField]
	StatLockManager statLock;
	[SerializeField]
	UnlockAnimQueue statUnlock;

	public override void LoadTab()
	{
		base.LoadTab();
		stat = GameData.stat;

		for (int i = 0; i < (int)STAT.Null; i++)
		{
			if (statUI[i].IsUnlocked())
			{
				statUI[i].UpdateUI(stat.data.statLevel[i]);
				statUI[i].SetOnUpgrade(UpgradeStat);
				statUI[i].UpdateUpgradeButton();

				// The stat is reachable by stage but not yet flagged as seen, so it gets a reveal
				// animation; StatUnlockAnim.SaveUnlock is what sets this flag.
				if (stat.data.statUnlocked[i] == false)
				{
					statUnlock.QueueStatAnim(statUI[i]);
				}
			}
			else
			{
				statUI[i].gameObject.SetActive(false);
			}
		}

		statLock.UpdateLocks();
	}

	public override void OnOpenTab()
	{
		base.OnOpenTab();

		for (int i = 0; i < (int)STAT.Null; i++)
		{
			if (statUI[i].gameObject.activeInHierarchy)
			{
				statUI[i].UpdateUI(stat.data.statLevel[i]);
				statUI[i].UpdateUpgradeButton();
			}
		}
	}

	public void OnIdleProgression()
	{
		for (int i = 0; i < (int)STAT.Null; i++)
		{
			if (statUI[i].IsUnlocked())
			{
				// A row that has just become unlocked is faded in and wired here, while rows
				// already shown only refresh their buttons.
				if (statUI[i].gameObject.activeInHierarchy == false)
				{
					statUI[i].gameObject.SetActive(true);
					statUI[i].GetComponent<FadeScript>().OnLerp();
					statUI[i].UpdateUI(stat.data.statLevel[i]);
					statUI[i].SetOnUpgrade(UpgradeStat);
				}

				statUI[i].UpdateUpgradeButton();
			}
		}

		statLock.UpdateLocks();
	}

	protected void OnResetStats()
	{
		for (int i = 0; i < (int)STAT.Null; i++)
		{
			if (statUI[i].IsUnlocked())
			{
				// Rows are redrawn at level 0 once the caller has reset the stored data.
				statUI[i].UpdateUI(0);
				statUI[i].UpdateUpgradeButton();
			}
			else
			{
				statUI[i].gameObject.SetActive(false);
			}
		}

		statLock.UpdateLocks();
	}

	public void SoftResetStats()
	{
		stat.data.SoftReset();
		stat.Save();
		OnResetStats();
	}

	public void ResetStats()
	{
		stat.Reset();
		stat.Save();
		OnResetStats();
	}

	public void UpgradeStat(int selectedStat)
	{
		UpgradeStat((STAT)selectedStat);
	}

	public void UpdateUpgradeButtons()
	{
		foreach (var ui in statUI)
		{
			if (ui.gameObject.activeInHierarchy)
			{
				ui.UpdateUpgradeButton();
			}
		}
	}

	public bool CanUpgrade(STAT selectedStat)
	{
		// STAT.Null is rejected before indexing, since it is the array length and not a row.
		if (selectedStat == STAT.Null || GameData.resource.data.gold < statUI[(int)selectedStat].GetCost())
		{
			return false;
		}

		return true;
	}

	public void UpgradeStat(STAT selectedStat)
	{
		if (CanUpgrade(selectedStat))
		{
			Shop.SpendGold(statUI[(int)selectedStat].GetCost());

			// The pre-increment writes the new level into the saved array and passes it on, so
			// level 3 becomes 4 and the row then shows the values for 4 and 5.
			statUI[(int)selectedStat].UpdateUI(++stat.data.statLevel[(int)selectedStat]);

			UpdateUpgradeButtons();

			GameData.statistic.data.statsUpgraded++;

			GameData.resource.Save();
			stat.Save();
			GameData.statistic.Save();

			achievement.OnUpdate(ACHIEVEMENT.STATS_UPGRADED);
			quest.OnUpdate(QUEST.UPGRADE_STATS);
		}
	}
}
