/*
 * Asset that maps each RARITY value to an inspector colour by its enum index, and to a display
 * name.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RarityDirectory", menuName = "Directory/RarityDirectory")]
public class RarityDirectory : ScriptableObject
{
    /// <summary>
    /// Five slots, one for each rarity named in GetName.
    /// </summary>
    [SerializeField] Color[] color = new Color[5];

    public Color GetColor(RARITY rarity)
    {
        return color[(int)rarity];
    }

    public static string GetName(RARITY rarity)
    {
        switch (rarity)
        {
            case RARITY.Common: return "Common";
            case RARITY.Rare: return "Rare";
            case RARITY.Epic: return "Epic";
            case RARITY.Legendary: return "Legendary";
            case RARITY.God: return "God";
        }
        // Any value outside the five named rarities returns null.
        return null;
    }
}
