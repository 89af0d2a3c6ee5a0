/*
 * An asset describing a hero: identity, rarity, prefab and a list of upgradable stats looked up by
 * code name. The level-based getters return 0 or an empty string when no stat has the requested
 * code name.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New HeroContent", menuName = "Content/HeroContent")]
public class HeroContent : ScriptableObject
{
    public int id;
    public string heroName;
    public Sprite icon;
    public RARITY rarity;

    public List<UpgradableAttribute> statList = new List<UpgradableAttribute>();

    [TextArea(15, 20)]
    public string description;

    public GameObject prefab;

    /// <summary>
    /// This runs when the object is constructed, so each new asset starts with damage and cooldown
    /// entries.
    /// </summary>
    public HeroContent()
    {
        UpgradableAttribute damageAttribute = new UpgradableAttribute();
        damageAttribute.statName = "Damage";
        damageAttribute.statCodeName = "damage";
        statList.Add(damageAttribute);

        UpgradableAttribute cooldownAttribute = new UpgradableAttribute();
        cooldownAttribute.statName = "Cooldown";
        cooldownAttribute.statCodeName = "cooldown";
        statList.Add(cooldownAttribute);
    }

    public UpgradableAttributeValue GetStat(string statName)
    {
        // Returns the first match, so a later entry with a duplicate code name is never reached.
        foreach (UpgradableAttribute attribute in statList)
        {
            if (attribute.statCodeName == statName)
            {
                return attribute.statValue;
            }
        }

        return null;
    }

    public float GetStat(string statName, int level)
    {
        UpgradableAttributeValue stat = GetStat(statName);
        if (stat != null)
        {
            return stat.GetValue(level);
        }
        return 0;
    }

    public string GetString(string statName, int level)
    {
        UpgradableAttributeValue stat = GetStat(statName);
        if (stat != null)
        {
            return stat.GetString(level);
        }
        return string.Empty;
    }
}
