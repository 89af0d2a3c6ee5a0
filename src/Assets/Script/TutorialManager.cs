/*
 * Turns a hint object on, checks a condition once per frame in a coroutine and turns the hint off
 * when it holds: the left mouse button held for shooting, a new cast for spells.
 */
using System;
using System.Collections;
using UnityEngine;

// Shows a tutorial hint until the player does what it asks.
public class TutorialManager : MonoBehaviour
{
    [SerializeField] private GameObject shootHint;
    [SerializeField] private GameObject spellHint;

    public void RunShootTutorial()
    {
        StartCoroutine(ShowHint(shootHint, () => Input.GetMouseButton(0)));
    }

    public void RunSpellTutorial()
    {
        // Counted before the hint shows, so only a later cast hides it.
        int spellsCasted = GameplayStatistics.spellsCasted;
        StartCoroutine(ShowHint(spellHint, () => GameplayStatistics.spellsCasted > spellsCasted));
    }

    private IEnumerator ShowHint(GameObject hint, Func<bool> isDone)
    {
        hint.SetActive(true);
        while (!isDone())
        {
            yield return null;
        }
        hint.SetActive(false);
    }
}
