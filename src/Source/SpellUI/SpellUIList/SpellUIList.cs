/*
 * Builds and manages the spell rows of the spell menu, one SpellUI per SPELL, spread over three
 * tier pages. Each page has a content panel, a tier button, a Canvas that shows or hides it, and a
 * notification bubble. The overall bubble moves in step with the tier bubbles: both rise for each
 * spell that should notify, and both fall when a spell first reaches level 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using UnityEngine.EventSystems;

public class SpellUIList : MonoBehaviour
{
	Dictionary<SPELL, SpellUI> spellUI = new Dictionary<SPELL, SpellUI>();

	public void SetScroll(int i, bool scroll)
	{
	}

	/// <summary>
	/// This throws KeyNotFoundException for an id that was never added through AddSpellUI.
	/// </summary>
	public SpellUI Get(int id) { return spellUI[(SPELL)id]; }
	public SpellUI Get (SPELL id) { return spellUI[id]; }

	public void OnSpellUpgraded(SpellUI upgradedSpell)
	{
		// Level 1 marks the first upgrade, so the spell stops counting toward its tier bubble and
		// the overall bubble; tier is 1-based, hence the -1.
		if (upgradedSpell.level == 1)
		{
			notif.SubtractNotificationCount();
			tierNotif[upgradedSpell.tier - 1].SubtractNotificationCount();
		}

		foreach (var pair in spellUI)
		{
			pair.Value.OnSpellUpgraded(upgradedSpell);
		}
	}

	public bool IsShowingTier(int tier)
	{
		return scrollRect[tier].enabled;
	}

	/// <summary>
	/// Only the chosen tier gets the selected sprite, a non-interactable button and an enabled
	/// canvas, and every other tier is reset. An index that is out of range leaves every page
	/// hidden.
	/// </summary>
	public void OnTierButton(int tier)
	{
		for (int i = 0; i < scrollRect.Length; i++)
		{
			if (i == tier)
			{
				tierButton[i].GetComponent<Image>().sprite = tierButtonSelectedSprite;
				tierButton[i].interactable = false;
				scrollRect[i].enabled = true;
			}
			else
			{
				tierButton[i].GetComponent<Image>().sprite = tierButtonSprite;
				tierButton[i].interactable = true;
				scrollRect[i].enabled = false;
			}
		}
	}

	public void OnIdleProgression()
	{
		foreach (var pair in spellUI)
		{
			SpellUI spellEl = pair.Value;

			if (spellEl.CanBeUnlocked())
			{
				if (spellEl.gameObject.activeInHierarchy == false)
				{
					spellEl.gameObject.SetActive(true);
					spellEl.GetComponent<FadeScript>().OnLerp();
					spellEl.UpdateUI();

					if (spellEl.ShouldNotify())
					{
						tierNotif[spellEl.tier - 1].AddNotificationCount();
						notif.AddNotificationCount();
					}
				}
			}
		}

		// Tier buttons 1 and 2 are shown only while Fireball and Fireblast, respectively, can be
		// unlocked.
		SpellUI spell = Get(SPELL.Fireball);
		tierButton[1].gameObject.SetActive(spell.CanBeUnlocked());
		spell = Get(SPELL.Fireblast);
		tierButton[2].gameObject.SetActive(spell.CanBeUnlocked());
	}

	public void OnResetSpells()
	{
		// All counters are zeroed before the loop recounts, so a reset does not add to the old
		// counts.
		foreach (var notif in tierNotif)
		{
			notif.SetNotificationCount(0);
		}
		notif.SetNotificationCount(0);

		foreach (var pair in spellUI)
		{
			pair.Value.UpdateUI();

			if (pair.Value.ShouldNotify())
			{
				tierNotif[pair.Value.tier - 1].AddNotificationCount();
				notif.AddNotificationCount();
			}
			else
			{
				pair.Value.gameObject.SetActive(pair.Value.CanBeUnlocked());
			}
		}

		tierButton[0].gameObject.SetActive(true);
		tierButton[1].gameObject.SetActive(false);
		tierButton[2].gameObject.SetActive(false);

		OnTierButton(0);
	}

	public void UpdateUI()
	{
		foreach (var pair in spellUI)
		{
			pair.Value.UpdateUI();
		}
	}

	public void RefreshUpgradeButtons()
	{
		foreach (var pair in spellUI)
		{
			pair.Value.RefreshUpgradeButton();
		}
	}

	[SerializeField]
	RectTransform[] Content = new RectTransform[3];
	[SerializeField]
	Button[] tierButton = new Button[3];
	Sprite tierButtonSprite;
	[SerializeField]
	Sprite tierButtonSelectedSprite;
	[SerializeField]
	Canvas[] scrollRect = new Canvas[3];

	[SerializeField]
	float initialAdvance = 8f;
	[SerializeField]
	float advance = 110f;
	[SerializeField]
	NotificationBubble[] tierNotif = new NotificationBubble[3];
	[SerializeField]
	NotificationBubble notif;

	void Start()
	{
		// Captures the unselected sprite from the image set in the inspector before OnTierButton
		// starts swapping sprites.
		tierButtonSprite = tierButton[0].GetComponent<Image>().sprite;
		OnTierButton(0);

		for (int i = 0; i < Content.Length; i++)
		{
			Content[i].sizeDelta += new Vector2(0f, initialAdvance);
		}
	}

	[SerializeField]
	GameObject SpellUIPrefab;

	public void AddSpellUI(SpellDirectory dir, SpellData spellData, UnityAction<SPELL> UpgradeSpell, UnityAction<PointerEventData> OnSpellDown)
	{
		// Spells are added in strides of three: 0, 3, 6… first, then 1, 4, 7…, then 2, 5, 8…; each
		// spell's panel comes from its tier.
		for (int j = 0; j < 3; j++)
		{
			for (int i = j; i < (int)SPELL.Null; i+=3)
			{
				SpellUI spell = Add((SPELL)i, dir.Get(i), dir, spellData, UpgradeSpell);

				spell.CreateEventTriggers(OnSpellDown);

				if (spell.ShouldNotify())
				{
					tierNotif[spell.tier - 1].AddNotificationCount();
					notif.AddNotificationCount();
				}
				else
				{
					spell.gameObject.SetActive(spell.CanBeUnlocked());
				}
			}
		}

		tierButton[0].gameObject.SetActive(true);

		SpellUI spellEl = Get(SPELL.Fireball);
		tierButton[1].gameObject.SetActive(spellEl.CanBeUnlocked());
		spellEl = Get(SPELL.Fireblast);
		tierButton[2].gameObject.SetActive(spellEl.CanBeUnlocked());
	}

	SpellUI Add(SPELL id, SpellContent spell, SpellDirectory dir, SpellData data, UnityAction<SPELL> upgradeSpell)
	{
		RectTransform Parent = Content[spell.tier - 1];

		GameObject clone = Instantiate(SpellUIPrefab);
		// The position follows the rows already in the panel: with initialAdvance 8 and advance
		// 110, a third row (two children) sits at y = -8 - 220 = -228.
		clone.transform.localPosition = new Vector3(0f, -initialAdvance + Parent.childCount * -advance, 0);
		clone.transform.SetParent(Parent.transform, false);

		// Dictionary.Add throws if the same SPELL is added twice.
		spellUI.Add(id, clone.GetComponent<SpellUI>());

		spellUI[id].SetSpell(spell, dir, data, upgradeSpell);

		Parent.sizeDelta += new Vector2(0f, advance);

		return spellUI[id];
	}
}
