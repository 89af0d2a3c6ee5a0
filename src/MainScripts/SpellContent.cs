/*
 * An asset describing a spell with upgradable stats, tier, unlock stage, cost and a description
 * template. GetDescriptionParsed turns the template into text for one level by replacing
 * placeholders with stat strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New SpellContent", menuName = "Content/SpellContent")]
public class SpellContent : ScriptableObject
{
    public SPELL id;
    public string spellName;
    public Sprite icon;
    public GameObject prefab;
    public int tier;
    public int stageUnlock;
    public int maxLevel = 5;

    public List<UpgradableAttribute> statList = new List<UpgradableAttribute>();

    [TextArea(15, 20)]
    public string description;

    public CostAttribute cost = new CostAttribute();

    public string GetDescriptionParsed(int level)
    {
        string parsed = description;

        foreach (UpgradableAttribute attribute in statList)
        {
            // A placeholder is a code name in angle brackets. For example, "<damage>" in the
            // description becomes the damage stat's string for the level, and placeholders with no
            // matching stat stay as they are.
            string keyholder = "<" + attribute.statCodeName + ">";
            string keyvalue = attribute.statValue.GetString(level);

            parsed = parsed.Replace(keyholder, keyvalue);                         
        }

        return parsed;
    }

    public UpgradableAttributeValue GetStat(string statName)
    {
        foreach (UpgradableAttribute attribute in statList)
        {
            if (attribute.statCodeName == statName)
            {
                return attribute.statValue;
            }
        }

        return null;
    }
}
