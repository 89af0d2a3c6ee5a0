/*
 * Serializable level-scaled values for attributes and costs. Each is computed from a base value
 * and per-level increments, and its text form is built from format, unit and operator strings.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAttributeValue
{
    public float baseValue;
    public float valueIncrement;
    public float valueExponentialIncrement = 1;
    public string valueFormat;
    public string valueUnit;

    private float GetIncrement(int level)
    {
        // e.g. valueIncrement 2, exponent 1.5 and level 2 give 4^1.5 = 8.
        return Mathf.Pow(level * valueIncrement, valueExponentialIncrement);
    }

    public float GetValue(int level)
    {
        return baseValue + GetIncrement(level);
    }

    public string GetString(float value)
    {
        return value.ToString(valueFormat) + valueUnit;
    }
}

[System.Serializable]
public class UpgradableAttributeValue
{
    public float baseValue;
    public float valueIncrement;
    public int incrementPerLevel = 1;
    public float valueCap;
    public string valueFormat;
    public string valueUnit;
    public string valueOperator;

    public float GetValue(int level)
    {
        // Level 0 or below yields 0, not baseValue.
        if (level > 0)
        {
            // A positive cap is a ceiling for rising values and a floor for falling ones; 0 or
            // less means uncapped.
            if (valueCap > 0)
            {
                if(valueIncrement > 0)
                {
                    // Integer division steps once per incrementPerLevel levels; e.g. with base 5,
                    // increment 2, step 3 and cap 10, level 7 gives 9 and level 9 gives 11, capped
                    // to 10.
                    return Mathf.Min(valueCap, baseValue + (level / Mathf.Max(1, incrementPerLevel)) * valueIncrement);
                }
                else
                {
                    return Mathf.Max(valueCap, baseValue + (level / Mathf.Max(1, incrementPerLevel)) * valueIncrement);
                }
            }
            else
            {
                return baseValue + (level / Mathf.Max(1, incrementPerLevel)) * valueIncrement;
            }
        }

        return 0;
    }

    public string GetString(int level)
    {
        // e.g. operator +, format 0.# and unit % render 12.5 as +12.5%.
        return valueOperator + GetValue(level).ToString(valueFormat) + valueUnit;
    }
}

[System.Serializable]
public class UpgradableAttribute
{
    public string statName;
    public string statCodeName;
    public UpgradableAttributeValue statValue = new UpgradableAttributeValue();
}

[System.Serializable]
public class CostAttribute
{
    public float baseValue;
    public float valueIncrement;
    public float valueExponentialIncrement = 1;

    public float GetValue(int level)
    {
        // Same curve as PlayerAttributeValue: base plus (level × increment) raised to the
        // exponent.
        return baseValue + Mathf.Pow(level * valueIncrement, valueExponentialIncrement);
    }
}
