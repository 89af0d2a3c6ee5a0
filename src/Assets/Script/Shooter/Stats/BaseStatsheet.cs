/// <summary>
/// Holds the player's health, mana and mana regeneration; Load replaces the defaults with player
/// stats and adds the Mana_Regen skill to a base of 0.5.
/// </summary>
[System.Serializable]
public class BaseStatsheet
{
    public static float baseManaRegen = 0.5f;

    public float health = 100f;
    public float mana = 100f;
    public float manaRegen = baseManaRegen;

    public void Load()
    {
        health = GameData.GetPlayerStat(STAT.Health);
        mana = GameData.GetPlayerStat(STAT.Mana);

        manaRegen = baseManaRegen + GameData.GetSkillStat(SKILL.Mana_Regen);
    }
}
