/*
 * Upgrade button for one spell row that shows a max marker when the spell is maxed and otherwise
 * its cost. Refresh enables it and colors the cost white or red depending on whether gold covers
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class SpellUpgradeButton : MonoBehaviour
{
	Button button;
	[SerializeField]
	GameObject coinImage;
	[SerializeField]
	TextMeshProUGUI costText;
	[SerializeField]
	GameObject maxedGo;

	bool unlocked;
	bool maxed;
	int currentCost;

	void Awake()
	{
		button = GetComponent<Button>();
	}

	public void SetSpell(SpellUI spellUI)
	{
		unlocked = spellUI.CanBeUnlocked();
		maxed = spellUI.IsMaxed();

		if (maxed)
		{
			coinImage.SetActive(false);
			maxedGo.SetActive(true);
			button.interactable = false;

			return;
		}

		coinImage.SetActive(true);
		maxedGo.SetActive(false);

		currentCost = spellUI.GetCost();
		costText.text = currentCost.ToString();

		Refresh();
	}

	public void Refresh()
	{
		// Locked or maxed spells are left untouched, keeping whatever interactable state the
		// button already has.
		if (unlocked && maxed == false)
		{
			if (GameData.resource.data.gold >= currentCost)
			{
				button.interactable = true;
				costText.color = Color.white;
			}
			else
			{
				button.interactable = false;
				costText.color = Color.red;
			}
		}
	}

	public bool IsInteractable()
	{
		return button.interactable;
	}
}
