/*
 * Pairs a spell's content with a level and a base damage, reads stats by name at that level, and
 * returns 0 for any stat the content doesn't define.
 */
using UnityEngine;

public class SpellStatsheet
{
    private SpellContent content;
    private int level;

    public float baseDamage;

    public SpellStatsheet(SpellContent content, int level, float baseDamage)
    {
        this.content = content;
        this.level = level;
        this.baseDamage = baseDamage;
    }

    public float GetStat(string statName)
    {
        UpgradableAttributeValue value = content.GetStat(statName);
        if (value != null)
        {
            return value.GetValue(level);
        }
        return 0f;
    }
}
