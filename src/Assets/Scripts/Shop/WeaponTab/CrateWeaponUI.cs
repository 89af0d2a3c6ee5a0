/*
 * Shows one weapon from a crate with a frame chosen by rarity, its name and its icon, and records
 * its id.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CrateWeaponUI : MonoBehaviour
{
	[SerializeField]
	Image weaponFrame;
	[SerializeField]
	Sprite[] spriteUI = new Sprite[5];
	[SerializeField]
	Image weaponIcon;
	[SerializeField]
	TextMeshProUGUI weaponName;
	public int id = -1;

	public void SetWeapon(WeaponContent weapon)
	{
		id = weapon.id;
		weaponFrame.sprite = spriteUI[(int)weapon.rarity];
		weaponName.text = weapon.weaponName;
		weaponIcon.sprite = weapon.icon;
	}
}
