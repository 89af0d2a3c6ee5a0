/*
 * Defines weapon assets and the stat formulas behind them. Each WeaponAttributeValue turns a level
 * into a number and a colored rich-text string. WeaponAttribute pairs that with a colored name,
 * and passives add entries that have only a name. WeaponContent keeps both lists, looks stats up
 * by code name and joins their strings with a separator for display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WeaponAttributeValue
{
    public float baseValue;
    public float valueExponentialIncrement = 1;
    public float valueIncrement;
    public int valueCap;
    public int incrementPerLevel = 1;
    public string valueColor = "yellow";
    public string valueFormat;
    public bool floorString = false;
    public string valueUnit;
    public string valueOperator;

    /// <summary>
    /// The value is baseValue plus (level / incrementPerLevel, as integer division, times
    /// valueIncrement) raised to valueExponentialIncrement, and levels of 0 or below give 0. For
    /// example, base 10, increment 2, exponent 1, incrementPerLevel 2 and level 5 give 10 + (2*2) =
    /// 14.
    /// </summary>
    public float GetValue(int level)
    {
        if (level > 0)
        {
            // A positive cap limits the value from above when the increment is positive, and sets
            // a lower bound when the increment is zero or negative.
            if (valueCap > 0)
            {
                if (valueIncrement > 0)
                {
                    return Mathf.Min(valueCap, baseValue + Mathf.Pow(level / Mathf.Max(1, incrementPerLevel) * valueIncrement, valueExponentialIncrement));
                }
                else
                {
                    return Mathf.Max(valueCap, baseValue + Mathf.Pow(level / Mathf.Max(1, incrementPerLevel) * valueIncrement, valueExponentialIncrement));
                }
            }
            else
            {
                // There is no cap when valueCap is 0 or below.
                return baseValue + Mathf.Pow(level / Mathf.Max(1, incrementPerLevel) * valueIncrement, valueExponentialIncrement);
            }
        }

        return 0;
    }

    /// <summary>
    /// Builds rich text such as "&lt;color=yellow&gt;+14% &lt;/color&gt;" from operator, value,
    /// unit and a trailing space. floorString drops the fraction before the value is formatted.
    /// </summary>
    public string GetString(int level)
    {
        if (floorString)
        {
            return "<color=" + valueColor + ">" + valueOperator + Mathf.Floor(GetValue(level)).ToString(valueFormat) + valueUnit + " </color>";
        }
        else
        {
            return "<color=" + valueColor + ">" + valueOperator + GetValue(level).ToString(valueFormat) + valueUnit + " </color>";
        }
    }
}

[Serializable]
public class WeaponAttribute
{
    public string statName;
    public string statCodeName;
    public string statColor = "#cfcfcfff";
    public WeaponAttributeValue statValue = new WeaponAttributeValue();

    public string GetAttributeNameString(int level)
    {
        return "<color=" + statColor + ">" + statName + "</color>";
    }

    public string GetAttributeValueString(int level)
    {
        return statValue.GetString(level);
    }

    /// <summary>
    /// The value string comes first, followed by the colored name.
    /// </summary>
    public string GetAttributeString(int level)
    {
        return GetAttributeValueString(level) + GetAttributeNameString(level);
    }
}

[Serializable]
public class WeaponPassiveAttribute
{
    public string passiveName;
    public string passiveColor = "#00ffffff";

    public string GetAttributeString(int level)
    {
        return "<color=" + passiveColor + ">" + passiveName + "</color>";
    }
}

[CreateAssetMenuAttribute(fileName = "New WeaponContent", menuName = "Content/WeaponContent")]
public class WeaponContent : ScriptableObject
{
    public int id;
    public string weaponName;
    public Sprite icon;
    public RARITY rarity;

    public List<WeaponAttribute> statList = new List<WeaponAttribute>();
    public List<WeaponPassiveAttribute> passiveList = new List<WeaponPassiveAttribute>();

    public GameObject shooterPrefab;

    /// <summary>
    /// This runs on construction, so each new asset starts with damage and firerate entries.
    /// </summary>
    public WeaponContent()
    {
        WeaponAttribute damageAttribute = new WeaponAttribute();
        damageAttribute.statName = "Damage";
        damageAttribute.statCodeName = "damage";
        statList.Add(damageAttribute);

        WeaponAttribute firerateAttribute = new WeaponAttribute();
        firerateAttribute.statName = "Firerate";
        firerateAttribute.statCodeName = "firerate";
        statList.Add(firerateAttribute);
    }

    public WeaponAttributeValue GetStat(string statName)
    {
        foreach (WeaponAttribute attribute in statList)
        {
            if (attribute.statCodeName == statName)
            {
                return attribute.statValue;
            }
        }

        return null;
    }

    /// <summary>
    /// Unlike GetStat, this returns the computed value for the level, or baseValue when no code
    /// name matches.
    /// </summary>
    public float GetStatValue(string statName, int level, float baseValue = 0)
    {
        foreach (WeaponAttribute attribute in statList)
        {
            if (attribute.statCodeName == statName)
            {
                return attribute.statValue.GetValue(level);
            }
        }

        return baseValue;
    }

    /// <summary>
    /// Names of the stats come first, then the passives, each in list order.
    /// </summary>
    public string GetStatNameString(int level, string separator)
    {
        string attributeName = string.Empty;
        foreach (WeaponAttribute attribute in statList)
        {
            attributeName += attribute.GetAttributeNameString(level) + separator;
        }

        foreach (WeaponPassiveAttribute passive in passiveList)
        {
            attributeName += passive.GetAttributeString(level) + separator;
        }

        // Trims the separator added after the last entry. With entries A and B and separator ", ",
        // the text "A, B, " becomes "A, B".
        return attributeName.Substring(0, attributeName.Length - separator.Length);
    }

    /// <summary>
    /// Only stats are listed here, since passives have no value.
    /// </summary>
    public string GetStatValueString(int level, string separator)
    {
        string attributeValue = string.Empty;
        foreach (WeaponAttribute attribute in statList)
        {
            attributeValue += attribute.GetAttributeValueString(level) + separator;
        }

        return attributeValue.Substring(0, attributeValue.Length - separator.Length);
    }

    public string GetStatListString(int level, string separator)
    {
        string attributeList = string.Empty;
        foreach (WeaponAttribute attribute in statList)
        {
            attributeList += attribute.GetAttributeString(level) + separator;
        }

        foreach (WeaponPassiveAttribute passive in passiveList)
        {
            attributeList += passive.GetAttributeString(level) + separator;
        }

        return attributeList.Substring(0, attributeList.Length - separator.Length);
    }
}
