/*
 * Maps hero ids to HeroContent assets by list position, so an id must equal its index in node. The
 * stat helpers forward to the asset found there.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "HeroDirectory", menuName = "Directory/HeroDirectory")]
public class HeroDirectory : ScriptableObject
{
    [SerializeField] private List<HeroContent> node = new List<HeroContent>();

    public HeroContent Get(int id)
    {
        return node[id];
    }

    public List<UpgradableAttribute> GetStatList(int id)
    {
        return Get(id).statList;
    }

    public UpgradableAttributeValue GetStat(int id, string statName)
    {
        return Get(id).GetStat(statName);
    }
}
