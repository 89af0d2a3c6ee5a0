/*
 * Plays a chain of hero reveals, one per slot set in the reveal overview. A transition covers the
 * screen, and then each reveal shows a preview driven by the hero id, an explosion and a sound,
 * with the name and header tinted by rarity. OnClose loops back into OnAnimBegin until the
 * overview reports the end, then runs the closing transition and refreshes the helper tab's hero
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class HeroRevealAnim : UnlockAnim
{
	[SerializeField]
	int testing = 0;

	[SerializeField]
	HeroPool pool;
	[SerializeField]
	HeroRevealOverview revealOverview;

	[SerializeField]
	Animator heroPreview;
	[SerializeField]
	Animator explosion;
	[SerializeField]
	TMP_ColorGradient[] gradient = new TMP_ColorGradient[5];
	[SerializeField]
	TextMeshProUGUI headerText;
	[SerializeField]
	TextMeshProUGUI heroNameText;
	[SerializeField]
	LerpComponent lerp;
	[SerializeField]
	AudioSourceComponent audioSource;
	[SerializeField]
	LerpComponent white;

	[SerializeField]
	CanvasEvents transition;
	[SerializeField]
	float backgroundEnableTime = .5f;
	[SerializeField]
	float transitionTime = 1f;

	[SerializeField]
	Canvas backgroundCanvas;
	[SerializeField]
	HelperTab tab;

	protected override void OnEnable()
	{
		if (onEnable)
		{
			if (testing > 0)
			{
				SetRevealCount(testing);
		
				for (int i = 0; i < testing; i++)
				{
					int rand = pool.GetFromPool();
					SetHero(i, GameDirectory.hero.Get(rand));
				}

				OnAnimBegin();
			}
		}
	}

	/// <summary>
	/// Waits backgroundEnableTime after enabling the transition before swapping canvases. Closing
	/// calls the base OnClose, which hides this canvas and starts any queued animation.
	/// </summary>
	IEnumerator RunTransition(bool open)
	{
		transition.Enable();

		yield return new WaitForSecondsRealtime(backgroundEnableTime);

		if (open)
		{
			if (revealOverview.IsRevealBegin() == false)
			{
				CleanHeroRevealAnimCanvas();
			}
			else
			{
				revealOverview.canvas.enabled = true;
			}

			backgroundCanvas.enabled = true;
		}
		else
		{
			base.OnClose();
			backgroundCanvas.enabled = false;
		}
	}

	protected override IEnumerator RunAnim(bool beginDelay)
	{
		// The transition runs alongside, and the base sequence starts after transitionTime, not
		// when the transition coroutine ends.
		StartCoroutine(RunTransition(true));
		yield return new WaitForSecondsRealtime(transitionTime);

		StartCoroutine(base.RunAnim(beginDelay));
	}

	void CleanHeroRevealAnimCanvas()
	{
		// Puts both lerps to fixed values and hides the preview and explosion, clearing what the
		// previous reveal left on screen.
		lerp.StopLerp();
		lerp.SetLerpBegin(1f);
		white.SetLerpEnd(1f);

		heroPreview.gameObject.SetActive(false);
		explosion.gameObject.SetActive(false);
	}

	public void OnHeroRevealAnimBegin()
	{
		if (revealOverview.IsRevealBegin())
		{
			CleanHeroRevealAnimCanvas();
			revealOverview.canvas.enabled = false;
		}
	}

	protected override void BeginAnim()
	{
		lerp.OnLerp();
		white.OnLerp();

		heroPreview.gameObject.SetActive(true);
		// OnReveal advances the overview and returns the hero id, which selects the preview's
		// state through the ID parameter.
		heroPreview.SetInteger("ID", OnReveal());

		explosion.gameObject.SetActive(true);
		audioSource.Play();
	}

	public override void OnClose()
	{
		if (revealOverview.IsRevealEnd())
		{
			StartCoroutine(RunTransition(false));

			tab.UpdateHeroList();
		}
		else
		{
			OnAnimBegin();
		}
	}

	public int OnReveal()
	{
		revealOverview.OnReveal();

		return SetRevealHero(revealOverview.GetHero());
	}

	int SetRevealHero(HeroContent hero)
	{
		// gradient is indexed by rarity, so it needs one entry for each rarity value.
		headerText.colorGradientPreset = gradient[(int)hero.rarity];

		heroNameText.text = hero.heroName;
		heroNameText.colorGradientPreset = gradient[(int)hero.rarity];

		return hero.id;
	}

	public void SetRevealCount(int count)
	{
		revealOverview.SetRevealCount(count);
	}

	public void SetHero(int slot, HeroContent hero)
	{
		revealOverview.SetHero(slot, hero);
	}
}
