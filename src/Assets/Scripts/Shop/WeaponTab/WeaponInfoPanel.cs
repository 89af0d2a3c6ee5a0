/*
 * Detail panel for the selected weapon. SetInfo looks up the weapon's content by id and fills in
 * the name, coloured by a rarity gradient, along with the level and the stat columns. It then
 * replays the preview's slide and fade and passes the id to the preview Animator. SetEquipped
 * toggles the equip and sell buttons.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WeaponInfoPanel : MonoBehaviour
{
	[HideInInspector]
	public WeaponContent weapon;

	[SerializeField]
	TextMeshProUGUI weaponName;
	[SerializeField]
	TMP_ColorGradient[] gradient = new TMP_ColorGradient[5];
	[SerializeField]
	TextMeshProUGUI weaponLevel;
	[SerializeField]
	TextMeshProUGUI weaponStats;
	[SerializeField]
	TextMeshProUGUI weaponStatsValue;
	[SerializeField]
	Animator weaponPreview;
	[SerializeField]
	FadeScript previewFade;
	[SerializeField]
	EaseOutBackPosition previewLerp;

	[SerializeField]
	Button equipButton;
	[SerializeField]
	Button sellButton;

	public void SetEquipped(bool equipped)
	{
		// An equipped weapon can be neither equipped again nor sold.
		equipButton.interactable = !equipped;
		sellButton.interactable = !equipped;
		TextMeshProUGUI buttonText = equipButton.GetComponentInChildren<TextMeshProUGUI>();
		if (equipped)
		{
			buttonText.text = "EQUIPPED";
		}
		else
		{
			buttonText.text = "EQUIP";
		}
	}

	string GetLine(float value, string text) { return "+" + value.ToString() + " " + text + "\n"; }

	public void SetInfo(WeaponDirectory directory, WeaponData weaponData)
	{
		weapon = directory.Get(weaponData.id);
		weaponName.text = weapon.weaponName;
		weaponName.colorGradientPreset = gradient[(int)weapon.rarity];
		weaponLevel.text = "Lv." + weaponData.level;
		// Names and values are built separately with the same newline separator, so the two text
		// columns line up row by row.
		weaponStats.text = weapon.GetStatNameString(weaponData.level, "\n");
		weaponStatsValue.text = weapon.GetStatValueString(weaponData.level, "\n");
		previewLerp.OnLerp();
		previewFade.OnLerp();
		weaponPreview.SetInteger("ID", weapon.id);
	}
}
