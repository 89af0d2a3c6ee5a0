/*
 * Shows one stat row in the shop: a level badge, the current and next value, an arrow that hides
 * once the stat is maxed, and an upgrade button. The owning tab passes the stored level into
 * UpdateUI, and the button reads cost and maxed state back through this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class StatUI : MonoBehaviour
{
	public STAT id { get { return content.id; } }
	[SerializeField]
	StatContent content;
	[SerializeField]
	GameObject arrowGo;

	[SerializeField]
	TextMeshProUGUI valueText;
	[SerializeField]
	TextMeshProUGUI nextValueText;

	[SerializeField]
	GameObject levelGo;
	[SerializeField]
	TextMeshProUGUI levelText;
	[SerializeField]
	LerpComponent levelLerp;

	[SerializeField]
	StatUpgradeButton upgradeButton;

	/// <summary>
	/// A cap of zero or less means no maximum; with cap 10, levels 10 and above count as maxed.
	/// </summary>
	public bool IsMaxed()
	{
		return content.cap > 0 && level >= content.cap;
	}

	public bool IsUnlocked()
	{
		return GameData.resource.data.stage >= content.dayUnlock;
	}

	public int GetCost()
	{
		return (int)content.cost.GetValue(level);
	}

	public string GetValueText()
	{
		return valueText.text;
	}

	/// <summary>
	/// Starts at -1 so the first UpdateUI call, even with level 0, runs the badge branch.
	/// </summary>
	int level = -1;
	public void UpdateUI(int level)
	{
		if (this.level != level)
		{
			this.level = level;

			if (level > 0)
			{
				if (levelGo.activeInHierarchy == false)
				{
					levelGo.SetActive(true);
				}

				levelText.text = level.ToString();
				
				levelLerp.OnLerp();
			}
			else
			{
				if (levelGo.activeInHierarchy)
				{
					levelGo.SetActive(false);
				}

				levelText.text = string.Empty;
			}
		}
		
		valueText.text = content.GetString(GameData.GetPlayerStat(id, level));
		nextValueText.text = content.GetString(GameData.GetPlayerStat(id, level + 1));

		// The arrow is toggled only when its visibility disagrees with the maxed state.
		if (arrowGo.activeInHierarchy == IsMaxed())
		{
			arrowGo.SetActive(!IsMaxed());
		}
	}

	public void UpdateUpgradeButton()
	{
		upgradeButton.UpdateButton(this);
	}

	public void SetOnUpgrade(UnityAction<STAT> OnClick)
	{
		upgradeButton.SetOnUpgrade(id, OnClick);
	}
}
