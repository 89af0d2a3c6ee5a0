/*
 * Central static access point for every persisted data manager and for final player stat values.
 * The first GameData to wake loads all managers. Quitting the application records gameplay
 * statistics and then saves all managers, and ResetData restores their defaults in the same order.
 * The stat getters combine the raw per-level value from GameDirectory with skill levels and the
 * equipped weapon's stats.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to wake. Later instances skip loading, so the data is read once
	/// even if more GameData objects appear.
	/// </summary>
	private static GameData instance = null;

	public static StatDataManager stat = new StatDataManager();

	public static ResourceDataManager resource = new ResourceDataManager();

	public static StatisticDataManager statistic = new StatisticDataManager();

    public static SpellDataManager spell = new SpellDataManager();
    public static WeaponDataManager weapon = new WeaponDataManager();

    public static HeroDataManager hero = new HeroDataManager();

    public static SkillDataManager skill = new SkillDataManager();

    public static DailiesDataManager dailies = new DailiesDataManager();

    public static ProfileDataManager profile = new ProfileDataManager();

    private void Awake() {
		if (instance == null) {
			instance = this;
			LoadData();
		}
	}
	public static void LoadData() {
		resource.Load();
		statistic.Load();

		stat.Load();

		spell.Load();
        weapon.Load();

		hero.Load();

		skill.Load();

		dailies.Load();

        profile.Load();
	}
	public static void SaveData() {
		resource.Save();
		statistic.Save();

		stat.Save();

		spell.Save();
        weapon.Save();

		hero.Save();

		skill.Save();

		dailies.Save();

        profile.Save();
	}
	public static void ResetData() {
		resource.Reset();
		statistic.Reset();

		stat.Reset();

		spell.Reset();
        weapon.Reset();

		hero.Reset();

		skill.Reset();

		dailies.Reset();

        profile.Reset();
	}

	private void OnApplicationQuit() {
		GameplayStatistics.SaveStatistics(statistic.data);
		SaveData();
	}

	public static float GetRawPlayerStat(STAT id, int level) {
		return GameDirectory.stat.GetAttribute(id).GetValue(level);
	}
	/// <summary>
	/// Uses the saved level for this stat, indexing statLevel by the STAT value.
	/// </summary>
	public static float GetRawPlayerStat(STAT id) {
		return GetRawPlayerStat(id, stat.data.statLevel[(int)id]);
	}
	public static float GetPlayerStat(STAT id, int level) {
		float value = GetRawPlayerStat(id, level);
		// Damage adds the weapon bonus truncated to an int and then multiplies by the skill value:
		// raw 10, weapon 3.7 and skill 1.5 give (10 + 3) * 1.5 = 19.5. The other listed stats just
		// add their bonuses, and unlisted stats return the raw value.
		switch(id) {
			case STAT.Damage: return (value + (int)GetWeaponStat("damage")) * GetSkillStat(SKILL.Damage);
			case STAT.CriticalDamage: return value + GetSkillStat(SKILL.Critical_Damage) + GetWeaponStat("crit_damage");
            case STAT.FireRate: return value + GetSkillStat(SKILL.Firerate) + GetWeaponStat("firerate");
			case STAT.Knockback: return value + GetSkillStat(SKILL.Knockback) + GetWeaponStat("knockback");
            case STAT.CriticalRate: return value + GetSkillStat(SKILL.Critical_Chance) + GetWeaponStat("crit");
            case STAT.ProjectileCount: return value + (int)GetWeaponStat("projectile");

			case STAT.Health: return value + GetSkillStat(SKILL.Health) + (int)GetWeaponStat("health");
			case STAT.Mana: return value + GetSkillStat(SKILL.Mana) + (int)GetWeaponStat("mana");
			
			default: return value;
		}
	}
	public static float GetPlayerStat(STAT id) {
		return GetPlayerStat(id, stat.data.statLevel[(int)id]);
	}
	public static float GetSkillStat(SKILL id) {
		// A null skill slot is read as level 0.
		if (skill.data.skill[(int)id] != null) {
			return GameDirectory.skill.GetAttribute(id).GetValue(skill.data.skill[(int)id].level);
		} else {
			return GameDirectory.skill.GetAttribute(id).GetValue(0);
		}
	}
	public static float GetWeaponStat(string statName, float baseValue = 0) {
        return GetWeaponStat(weapon.data.GetEquippedWeapon(), statName, baseValue);
	}
	public static float GetWeaponStat(WeaponData weaponData, string statName, float baseValue = 0) {
        WeaponAttributeValue stat = GameDirectory.weapon.GetStat(weaponData.id, statName);
        // A weapon without the named stat yields baseValue, which is 0 unless given.
        return stat == null ? baseValue : stat.GetValue(weaponData.level);
    }
	public static float GetHeroStat(int id, string statName) {
		// Heroes the player does not own, and owned heroes lacking the stat, contribute 0.
		if (hero.data.heroList.ContainsKey(id)) {
			UpgradableAttributeValue stat = GameDirectory.hero.GetStat(id, statName);
			return stat == null ? 0 : stat.GetValue(hero.data.heroList[id].level);
		}
		return 0;
	}
}
