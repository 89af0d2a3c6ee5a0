/*
 * Picks a random weapon id in two steps: a weighted roll chooses a rarity tier, then a uniform
 * draw picks an entry from that tier's list. The overload that takes a rarity skips the roll and
 * draws straight from that tier's pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "WeaponPool", menuName = "Pool/WeaponPool")]
public class WeaponPool : ScriptableObject
{
    [SerializeField] private float commonChance = 70;
    [SerializeField] private float rareChance = 22;
    [SerializeField] private float epicChance = 5;
    [SerializeField] private float legendaryChance = 2;

    [SerializeField] private List<WeaponContent> commonPool = new List<WeaponContent>();
    [SerializeField] private List<WeaponContent> rarePool = new List<WeaponContent>();
    [SerializeField] private List<WeaponContent> epicPool = new List<WeaponContent>();
    [SerializeField] private List<WeaponContent> legendaryPool = new List<WeaponContent>();

    public int GetFromPool()
    {
        // rand lies between 0 and 99, and the thresholds add up cumulatively. With 70, 22, 5 and 2
        // the cut points are 70, 92 and 97, so 80 picks rare and 98 picks legendary.
        float rand = UnityEngine.Random.Range(0, 99f);
        if (rand < commonChance)
        {
            // The int Range excludes its upper bound, so indices run from 0 to Count-1. An empty
            // list throws here.
            return commonPool[UnityEngine.Random.Range(0, commonPool.Count)].id;
        }
        else if (rand < rareChance + commonChance)
        {
            return rarePool[UnityEngine.Random.Range(0, rarePool.Count)].id;
        }
        else if (rand < epicChance + rareChance + commonChance)
        {
            return epicPool[UnityEngine.Random.Range(0, epicPool.Count)].id;
        }
        else
        {
            return legendaryPool[UnityEngine.Random.Range(0, legendaryPool.Count)].id;
        }
    }

    /// <summary>
    /// Draws only from the pool of the given rarity. Common and any value not listed fall to the
    /// common pool.
    /// </summary>
    public int GetFromPool(RARITY minRarity)
    {
        switch (minRarity)
        {
            case RARITY.Rare:
                return rarePool[UnityEngine.Random.Range(0, rarePool.Count)].id;
            case RARITY.Epic:
                return epicPool[UnityEngine.Random.Range(0, epicPool.Count)].id;
            case RARITY.Legendary:
                return legendaryPool[UnityEngine.Random.Range(0, legendaryPool.Count)].id;
            default:
                return commonPool[UnityEngine.Random.Range(0, commonPool.Count)].id;
        }
    }
}
