/*
 * One hero slot: SetHeroContent stores the hero, sets its icon and resets the curtain, and
 * OnReveal fades the curtain if active.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HeroReveal : MonoBehaviour
{
	[SerializeField]
	Image iconImage;
	[SerializeField]
	FadeScript curtain;

	HeroContent hero;

	public void OnReveal()
	{
		if (curtain.gameObject.activeInHierarchy)
		{
			curtain.OnLerp();
		}
	}

	public void SetHeroContent(HeroContent hero)
	{
		curtain.SetLerpBegin(1f);

		this.hero = hero;
		iconImage.sprite = hero.icon;
	}

	public HeroContent GetHero()
	{
		return hero;
	}
}
