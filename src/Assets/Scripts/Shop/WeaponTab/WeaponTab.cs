using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

[System.Serializable]
public class WeaponTabAudioClips
{
	public AudioClip selectWeapon;

	public RandomAudioClip equipWeapon;
	public AudioClip slotUnlock;
}

public class WeaponTab : ShopTab
{
	int selectedSlot = -1;
	[SerializeField]
	GameObject weaponSelection;

	[SerializeField]
	Button[] sortButton = new Button[6];
	WeaponDataManager weapon;
	WeaponDirectory directory;

	[SerializeField]
	WeaponUIList weaponList;
	[SerializeField]
	WeaponSlots weaponSlot;
	[SerializeField]
	WeaponInfoPanel weaponInfoPanel;

	[SerializeField]
	WeaponTabAudioClips weaponTabAudio = new WeaponTabAudioClips();
	
	[SerializeField]
	AudioSource audioSource;

	[SerializeField]
	PurchasePopup purchasePopup;
	[SerializeField]
	ConfirmationPopup confirmationPopup;
	[SerializeField]
	ResourceBar rubyBar;

	[SerializeField]
	GameObject tapGesture;

	void AddWeaponUI(WeaponData weaponData)
	{
		if (weaponData != null)
		{
			WeaponUI ui = weaponList.Add(directory, weaponData);
			ui.CreateEventTriggers(OpenWeaponInfoPanel);
		}
	}

	public override void LoadTab()
	{
		base.LoadTab();

		weapon = GameData.weapon;
		directory = GameDirectory.weapon;
		for (int i = 0; i < weapon.data.weaponList.Count; i++)
		{
			AddWeaponUI(weapon.data.weaponList[i]);
		}
		
		weaponSlot.Load(weapon.data.GetNumSlots());
		weaponSlot.SetExpandable(!weapon.data.IsMaxSlots());

		if (weaponList.Get(weapon.data.equippedSlot))
		{
			weaponList.Get(weapon.data.equippedSlot).SetEquipped(true);
			SelectWeapon(weapon.data.equippedSlot);
		}
		else
		{
			weaponSelection.SetActive(false);
			weaponInfoPanel.SetInfo(directory, null);
		}
		
		SortByDPS();

		tapGesture.SetActive(weapon.data.GetWeaponsDiscovered() <= 1);
	}

	// DEBUG - Reset weapons and weapon slots
	public void ResetWeapons()
	{
		weaponSelection.transform.SetParent(weaponList.transform);
		weaponList.Clear();
		weapon.Reset();
		weapon.Save();
		
		weaponSlot.Load(weapon.data.GetNumSlots());
		weaponSlot.SetExpandable(!weapon.data.IsMaxSlots());
		for (int i = 0; i < weapon.data.weaponList.Count; i++)
		{
			AddWeaponUI(weapon.data.weaponList[i]);
		}
		weaponList.Get(weapon.data.equippedSlot).SetEquipped(true);
		SelectWeapon(weapon.data.equippedSlot);
	}

#if UNITY_EDITOR
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.R))
		{
			ResetWeapons();
		}
	}
#endif
	void SetSortState(SortState sortState)
	{
		if (weaponList.sortState == sortState)
		{
			weaponList.sortOrder = weaponList.sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
		}
		else
		{
			sortButton[(int)weaponList.sortState].GetComponent<SortButton>().SetSortOrder(SortOrder.Null);
			weaponList.sortState = sortState;
			weaponList.sortOrder = SortOrder.Descending;
		}
		sortButton[(int)weaponList.sortState].GetComponent<SortButton>().SetSortOrder(weaponList.sortOrder);
	}

	void SortWeaponList(SortState sortState)
	{
		SetSortState(sortState);
		weaponList.Sort();
	}

	public void SortByAlphabeticalOrder()
	{
		SortWeaponList(SortState.Alphabetical);
	}

	public void SortByRecency()
	{
		SortWeaponList(SortState.Recency);
	}

	public void SortByRarity()
	{
		SortWeaponList(SortState.Rarity);
	}

	public void SortByDPS()
	{
		SortWeaponList(SortState.DPS);
	}

	public bool HasEmptySlot()
	{
		return weapon.data.GetEmptySlot() >= 0;
	}

	protected static int GenerateWeaponLevel(int stage)
	{
		int level = stage;
		while (Random.Range(0f, 1f) < 0.5f)
		{
			level += 1;
		}
		return level;
	}

	public void AddWeapon(int id)
	{
		int emptySlot = weapon.data.GetEmptySlot();
		if (emptySlot >= 0)
		{
			weapon.data.weaponList[emptySlot] = new WeaponData();
			weapon.data.weaponList[emptySlot].Discover(id, GenerateWeaponLevel(GameData.statistic.data.maxStage));
			if (!weapon.data.weaponDiscovered[id])
			{
				achievement.OnUpdate(ACHIEVEMENT.WEAPONS_DISCOVERED);

				weapon.data.weaponDiscovered[id] = true;
			}
			weapon.Save();

			AddWeaponUI(weapon.data.weaponList[emptySlot]);
			weaponList.Sort();
			if (tapGesture.activeInHierarchy)
			{
				tapGesture.SetActive(false);
			}
		}
	}
	
	public void ExpandSlots()
	{
		purchasePopup.SetPurchasePopup("Expand Slots", "Purchase <b>" + WeaponsData.UPGRADE_SLOTS + "</b> Weapon Slots?", 
			directory.GetExpansionCost(), OnExpandSlots);
	}

	void OnExpandSlots()
	{
		if (weapon.data.AddSlots())
		{
			Shop.SpendRuby(directory.GetExpansionCost());
			GameData.resource.Save();
			weapon.Save();
			weaponSlot.AddSlots(WeaponsData.UPGRADE_SLOTS);
			weaponSlot.SetExpandable(!weapon.data.IsMaxSlots());
			audioSource.PlayOneShot(weaponTabAudio.slotUnlock);
		}
	}
	
	string GetRarityColorRichText(RARITY rarity)
	{
		switch (rarity)
		{
			case(RARITY.Common):
				return "<color=#c8c8c8>";
			case(RARITY.Rare):
				return "<color=#00c8ff>";
			case(RARITY.Epic):
				return "<color=#ff00ff>";
			case(RARITY.Legendary):
				return "<color=#ffc800>";
			default:
				return string.Empty;
		}
	}

	public void SellWeapon()
	{
		WeaponContent weapon = weaponInfoPanel.weapon;
		confirmationPopup.SetConfirmationPopup("Sell Weapon", "Sell <b>" + GetRarityColorRichText(weapon.rarity) + weapon.weaponName.ToUpper() 
			+ "</color></b> for <color=red><b>" + directory.GetPrice(weapon.rarity) + " Rubies</b></color>?", OnSellWeapon);
	}

	void OnSellWeapon()
	{
		if (selectedSlot >= 0)
		{
			int slot = selectedSlot;
			int price = directory.GetPrice(weaponInfoPanel.weapon.rarity);
			SelectWeapon(weapon.data.equippedSlot);
			weaponList.Remove(slot);
			weapon.data.RemoveWeapon(slot);
			weapon.Save();
			Shop.AddRuby(price);
			GameData.resource.Save();
			rubyBar.PurchaseAnim(confirmationPopup.GetConfirmationButton().transform.position, price);
		}
	}

	public void EquipWeapon()
	{
		EquipWeapon(selectedSlot);
	}

	void EquipWeapon(int slot)
	{
		if (weaponList.Get(weapon.data.equippedSlot))
		{
			weaponList.Get(weapon.data.equippedSlot).SetEquipped(false);
		}
		weapon.data.equippedSlot = slot;
		weapon.Save();
		weaponList.Get(slot).SetEquipped(true);
		weaponInfoPanel.SetEquipped(true);
		audioSource.PlayOneShot(weaponTabAudio.equipWeapon.GetAudioClip());
	}

	public void OpenWeaponInfoPanel()
	{
		WeaponUI selectedWeapon = EventSystem.current.currentSelectedGameObject.GetComponent<WeaponUI>();
		if (weapon.data.weaponList[selectedWeapon.GetSlot()].isNew)
		{
			weapon.data.weaponList[selectedWeapon.GetSlot()].isNew = false;
			weapon.Save();
			selectedWeapon.SetWeaponNew(false);
		}

		if (SelectWeapon(selectedWeapon.GetSlot()))
		{
			audioSource.PlayOneShot(weaponTabAudio.selectWeapon);
		}
	}

	bool SelectWeapon(int slot)
	{
		if (selectedSlot != slot)
		{
			selectedSlot = slot;
			weaponInfoPanel.SetInfo(directory, weapon.data.weaponList[slot]);
			weaponInfoPanel.SetEquipped(slot == weapon.data.equippedSlot);
			weaponSelection.SetActive(true);
			weaponSelection.transform.SetParent(weaponList.Get(slot).transform);
			weaponSelection.transform.localPosition = Vector3.zero;
			return true;
		}
		return false;
	}
}
