/*
 * Holds the player's weapon inventory: a list of slots where null means empty, a discovered flag
 * per weapon id, and the equipped slot index. Removing a weapon shifts later slots left and
 * appends an empty slot, so the slot count stays the same. Slots grow in steps of five up to
 * twenty-five, and Reset gives five slots with weapon 0 equipped in slot 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WeaponData
{
    /// <summary>
    /// -1 stays until Discover sets a real id.
    /// </summary>
    public int id = -1;
    public int level;
    public bool isNew;
    public DateTime dateFound;

    public void Discover(int id, int level)
    {
        this.id = id;
        this.level = level;
        isNew = true;
        dateFound = DateTime.Now;
    }
}

[Serializable]
public class WeaponsData
{
    public static int MAX_ID = 20;
    public static int DEFAULT_SLOTS = 5;
    public static int UPGRADE_SLOTS = 5;
    public static int MAX_SLOTS = 25;


    public List<WeaponData> weaponList = new List<WeaponData>(DEFAULT_SLOTS);
    public bool[] weaponDiscovered = new bool[MAX_ID];
    public int equippedSlot;

    public WeaponData GetEquippedWeapon()
    {
        return weaponList[equippedSlot];
    }

    public void RemoveWeapon(int slot)
    {
        // The equipped slot is never removed; the call does nothing in that case.
        if (slot != equippedSlot)
        {
            weaponList.RemoveAt(slot);
            weaponList.Add(null);
            // Keeps the equipped index on the same weapon. Removing slot 1 while slot 3 is
            // equipped moves the index to 2.
            if (equippedSlot > slot)
            {
                equippedSlot--;
            }
        }
    }

    public int GetWeaponsDiscovered()
    {
        int count = 0;

        for (int i = 0; i < weaponDiscovered.Length; i++)
        {
            if (weaponDiscovered[i])
            {
                count++;
            }
        }

        return count;
    }

    public int GetNumSlots()
    {
        return weaponList.Count;
    }

    public bool AddSlots()
    {
        // With 20 slots the check passes and the list reaches 25. With 25 slots it fails and
        // returns false.
        if (GetNumSlots() + UPGRADE_SLOTS <= MAX_SLOTS)
        {
            for (int i = 0; i < DEFAULT_SLOTS; i++)
            {
                weaponList.Add(null);
            }
            return true;
        }
        return false;
    }

    public bool IsMaxSlots()
    {
        return GetNumSlots() >= MAX_SLOTS;
    }

    public int GetEmptySlot()
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i] == null)
            {
                return i;
            }
        }
        // -1 means every slot is full.
        return -1;
    }

    public bool ContainsWeapon(int id)
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i] != null && weaponList[i].id == id)
            {
                return true;
            }
        }

        return false;
    }

    public void Update()
    {
    }

    public void Reset()
    {
        weaponList.Clear();

        for (int i = 0; i < DEFAULT_SLOTS; i++)
        {
            weaponList.Add(null);
        }

        for (int i = 0; i < weaponDiscovered.Length; i++)
        {
            weaponDiscovered[i] = false;
        }

        weaponList[0] = new WeaponData();
        weaponList[0].Discover(0, 1);
        weaponList[0].isNew = false;
        weaponDiscovered[0] = true;
        equippedSlot = 0;
    }
}
