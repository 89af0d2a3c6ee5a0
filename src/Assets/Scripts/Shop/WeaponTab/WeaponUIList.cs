/*
 * Owns the instantiated weapon rows. weaponUI keeps them in slot order, so a row's index there
 * equals its slot and Get reads by slot. sortList holds the same rows in display order. Sort picks
 * a comparer from sortState, orders sortList, and moves each row to its sibling index and y
 * position; Add and Remove keep both lists in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponUIList : MonoBehaviour
{
	[SerializeField]
	Transform listParent;
	[SerializeField]
	GameObject WeaponUIPrefab;

	List<WeaponUI> weaponUI = new List<WeaponUI>();
	List<WeaponUI> sortList = new List<WeaponUI>();

	[SerializeField]
	float advance = 120;
	[SerializeField]
	float initialAdvance = 2;
	[HideInInspector]
	public SortState sortState;
	[HideInInspector]
	public SortOrder sortOrder;

	public bool IsEmpty() { return weaponUI.Count == 0; }

	public WeaponUI Get(int id) { return weaponUI[id]; }

	public WeaponUI Add(WeaponDirectory directory, WeaponData data)
	{
		GameObject obj = Instantiate(WeaponUIPrefab);
		// Rows stack downward: with advance 120 and initialAdvance 2, the fourth row (index 3)
		// sits at y = -362 until a Sort moves it.
		obj.transform.localPosition = new Vector3(0f, -advance * weaponUI.Count - initialAdvance, 0f);
		obj.transform.SetParent(listParent, false);
		WeaponUI ui = obj.GetComponent<WeaponUI>();
		ui.SetWeapon(weaponUI.Count, directory.Get(data.id), data);
		ui.SetWeaponNew(data.isNew);
		weaponUI.Add(ui);
		sortList.Add(ui);
		return ui;
	}

	public void Remove(int slot)
	{
		// Rows after the removed one move down one slot, matching their new index once it leaves
		// the slot-ordered list.
		for (int i = slot + 1; i < weaponUI.Count; i++)
		{
			weaponUI[i].SetSlot(weaponUI[i].GetSlot() - 1);
		}
		
		WeaponUI removedWeapon = weaponUI[slot];
		weaponUI.Remove(removedWeapon);
		sortList.Remove(removedWeapon);
		Destroy(removedWeapon.gameObject);
		Sort();
	}

	public void Clear()
	{
		foreach (WeaponUI weapon in weaponUI)
		{
			Destroy(weapon.gameObject);
		}
		weaponUI.Clear();
		sortList.Clear();
	}

	int CompareAlphabetically(WeaponUI w1, WeaponUI w2)
	{
		// In every comparer, the sign of (int)sortOrder sets the direction.
		return w1.GetWeaponName().CompareTo(w2.GetWeaponName()) * (int)sortOrder;
	}

	int CompareRecency(WeaponUI w1, WeaponUI w2)
	{
		if (w1.data.dateFound < w2.data.dateFound)
		{
			return (int)sortOrder;
		}
		else if (w1.data.dateFound > w2.data.dateFound)
		{
			return -1 * (int)sortOrder;
		}
		else
		{
			// Ties fall back to name order, which is not multiplied by sortOrder and so stays the
			// same in either direction.
			return w1.GetWeaponName().CompareTo(w2.GetWeaponName());
		}
	}

	int CompareRarity(WeaponUI w1, WeaponUI w2)
	{
		if (w1.rarity < w2.rarity)
		{
			return (int)sortOrder;
		}
		else if (w1.rarity > w2.rarity)
		{
			return -1 * (int)sortOrder;
		}
		else
		{
			return w1.GetWeaponName().CompareTo(w2.GetWeaponName());
		}
	}

	int CompareDPS(WeaponUI w1, WeaponUI w2)
	{
		if (w1.GetWeaponDPS() < w2.GetWeaponDPS())
		{
			return (int)sortOrder;
		}
		else if (w1.GetWeaponDPS() > w2.GetWeaponDPS())
		{
			return -1 * (int)sortOrder;
		}
		else
		{
			return w1.GetWeaponName().CompareTo(w2.GetWeaponName());
		}
	}

	System.Comparison<WeaponUI> GetComparison()
	{
		switch (sortState)
		{
			case (SortState.Alphabetical):
				return new System.Comparison<WeaponUI>(CompareAlphabetically);
			case (SortState.Recency):
				return new System.Comparison<WeaponUI>(CompareRecency);
			case (SortState.Rarity):
				return new System.Comparison<WeaponUI>(CompareRarity);
			case (SortState.DPS):
				return new System.Comparison<WeaponUI>(CompareDPS);
			default:
				return null;
		}
	}
	
	public void Sort()
	{
		// List.Sort is not stable, so rows that compare equal may swap places between sorts.
		sortList.Sort(GetComparison());
		UpdateSortList();
	}

	void UpdateSortList()
	{
		for (int i = 0; i < sortList.Count; i++)
		{
			sortList[i].transform.SetSiblingIndex(i);
			sortList[i].transform.localPosition = new Vector3(0f, -advance * i - initialAdvance, 0f);
		}
	}
}
