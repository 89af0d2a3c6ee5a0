/*
 * Reveal effect for a newly obtained weapon. SetWeapon stores the rarity colours, the name and the
 * id. OnWeaponRevealAnimBegin rewinds the header and name fade and scale lerps and hides the
 * explosion and the preview. The overridden BeginAnim then shows both, passes the stored id to the
 * preview Animator, and plays the lerps and the sound.
 */
using UnityEngine;
using TMPro;

public class WeaponRevealAnim : UnlockAnim
{
	[SerializeField]
	FadeScript headerFade;
	[SerializeField]
	FadeScript weaponNameFade;
	[SerializeField]
	ScaleScript headerScale;
	[SerializeField]
	ScaleScript weaponNameScale;
	[SerializeField]
	Animator explosionAnim;
	[SerializeField]
	TextMeshProUGUI headerText;
	[SerializeField]
	TextMeshProUGUI weaponNameText;
	[SerializeField]
	Animator previewAnim;
	[SerializeField]
	AudioSourceComponent audioSource;
	[SerializeField]
	TMP_ColorGradient[] gradient = new TMP_ColorGradient[5];

	/// <summary>
	/// Kept so the preview Animator receives the weapon's id only when the animation starts.
	/// </summary>
	int id = 0;

	public void SetWeapon(WeaponContent weapon)
	{
		headerText.colorGradientPreset = gradient[(int)weapon.rarity];
		weaponNameText.text = weapon.weaponName;
		weaponNameText.colorGradientPreset = gradient[(int)weapon.rarity];
		id = weapon.id;
	}

	public void OnWeaponRevealAnimBegin()
	{
		headerFade.SetLerpBegin(1.0f);
		headerScale.SetLerpBegin(1.0f);
		weaponNameFade.SetLerpBegin(1.0f);
		weaponNameScale.SetLerpBegin(1.0f);
		explosionAnim.gameObject.SetActive(false);
		previewAnim.gameObject.SetActive(false);
	}

	protected override void BeginAnim()
	{
		explosionAnim.gameObject.SetActive(true);
		previewAnim.gameObject.SetActive(true);
		previewAnim.SetInteger("ID", id);
		headerFade.OnLerp();
		headerScale.OnLerp();
		weaponNameFade.OnLerp();
		weaponNameScale.OnLerp();
		audioSource.Play();
	}
}
