/*
 * One row of the weapon list. SetWeapon binds the slot, the content and the saved data and fills
 * in the visuals. UpdateWeapon then refreshes the level, the stats and the new badge, and
 * recomputes the cached DPS that sorting reads through GetWeaponDPS.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class WeaponUI : MonoBehaviour
{
	public RARITY rarity;
	public WeaponData data;
	[SerializeField]
	float dps;

	[SerializeField]
	GameObject weaponIconFolder;
	[SerializeField]
	Image image;
	[SerializeField]
	Sprite[] spriteUI = new Sprite[5];

	[SerializeField]
	Image weaponIcon;
	[SerializeField]
	TextMeshProUGUI weaponName;
	[SerializeField]
	TextMeshProUGUI weaponLevel;
	[SerializeField]
	TextMeshProUGUI weaponStats;
	[SerializeField]
	GameObject weaponNew;
	[SerializeField]
	GameObject weaponEquipped;

	WeaponContent weapon;
	int slot = -1;

	public int id = -1;

	public void SetSlot(int slot) { this.slot = slot; }
	public int GetSlot() { return slot; }

	public string GetWeaponName() { return weaponName.text; }

	public void SetWeaponNew(bool isNew)
	{
		weaponNew.SetActive(isNew);
	}

	public void SetEquipped(bool equipped)
	{
		weaponEquipped.SetActive(equipped);
	}

	public void CreateEventTriggers(UnityAction OnClick)
	{
		GetComponent<Button>().onClick.AddListener(OnClick);
	}

	float CalculateDPS()
	{
		if (weapon)
		{
			float damage = weapon.GetStatValue("damage", data.level, 1.0f);

			float attackSpeed = GameData.GetRawPlayerStat(STAT.FireRate) + GameData.GetSkillStat(SKILL.Firerate) 
				+ weapon.GetStatValue("firerate", data.level, 0f);

			// The weapon's crit stat is scaled by 0.01 before it is added to the player and skill
			// crit values.
			float critChance = GameData.GetRawPlayerStat(STAT.CriticalRate) + GameData.GetSkillStat(SKILL.Critical_Chance) 
				+ 0.01f * weapon.GetStatValue("crit", data.level, 0f);

			float critDamage = GameData.GetRawPlayerStat(STAT.CriticalDamage) + GameData.GetSkillStat(SKILL.Critical_Damage) 
				+ weapon.GetStatValue("crit_damage", data.level, 0f);

			float projectileDmgGain = 1.0f + weapon.GetStatValue("projectile", data.level, 0f) * StatDirectory.projectileDamageGain;

			// Expected damage per hit blends normal and critical hits. For example, damage 10,
			// crit chance 0.2, crit damage 2, attack speed 1.5 and projectile gain 1 give (0.8×10
			// + 0.2×10×2)×1.5 = 18.
			return ((1.0f - critChance) * damage + critChance * damage * critDamage) * attackSpeed * projectileDmgGain;
		}
		else
		{
			return 0f;
		}
	}
	
	public float GetWeaponDPS() { return dps; }

	public void SetWeapon(int slot, WeaponContent weapon, WeaponData data)
	{
		this.slot = slot;
		this.data = data;
		this.weapon = weapon;
		this.id = weapon.id;
		weaponName.text = weapon.weaponName;
		rarity = weapon.rarity;
		image.sprite = spriteUI[(int)rarity];
		weaponIcon.sprite = weapon.icon;
		UpdateWeapon();
	}

	public void UpdateWeapon()
	{
		weaponLevel.text = data.level.ToString();
		if (weapon != null)
		{
			weaponStats.text = weapon.GetStatListString(data.level, ", ");
		}
		SetWeaponNew(data.isNew);
		dps = CalculateDPS();
	}
}
