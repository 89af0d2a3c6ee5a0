/*
 * Gives weapon assets by list index, their stats by code name, the slot expansion cost and a buy
 * price per rarity.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "WeaponDirectory", menuName = "Directory/WeaponDirectory")]
public class WeaponDirectory : ScriptableObject
{
    [SerializeField] private int expansionCost = 25;
    [SerializeField] private int[] weaponPrice = new int[5];

    [SerializeField] private List<WeaponContent> node = new List<WeaponContent>();

    public int GetExpansionCost()
    {
        return expansionCost;
    }

    public int GetPrice(RARITY rarity)
    {
        // The price array is indexed by the RARITY value, so it needs an entry for each rarity
        // used.
        return weaponPrice[(int)rarity];
    }

    public WeaponContent Get(int id)
    {
        return node[id];
    }

    public List<WeaponAttribute> GetStatList(int id)
    {
        return Get(id).statList;
    }

    public WeaponAttributeValue GetStat(int id, string statName)
    {
        return Get(id).GetStat(statName);
    }
}
