/// <summary>
/// Skill identifiers, valued by position from Damage as 0 to Stage_Retention as 17.
/// </summary>
public enum SKILL
{
    Damage, Critical_Damage, Firerate, Knockback, Critical_Chance, Health, Mana, Mana_Regen,
    Spell_Damage, Spell_Cooldown_Reduction, Hero_Damage, Boss_Damage_Multiplier, Mob_Damage_Multiplier,
    Active_Gold_Multiplier, Elixir_Multiplier, Idle_Damage, Idle_Speed, Stage_Retention
}
