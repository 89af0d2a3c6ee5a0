/*
 * Reveals summoned heroes one slot at a time in list order. SetRevealCount resets the cursor and
 * shows at most as many slots as the list holds; with a count of one, no slot is shown. GetHero
 * returns the hero in the slot revealed last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroRevealOverview : MonoBehaviour
{
    public Canvas canvas;

    [SerializeField]
    List<HeroReveal> revealList = new List<HeroReveal>();
    [SerializeField]
    GridLayoutGroup grid;

    int revealCount;
    int revealIndex;

    public bool IsRevealBegin()
    {
        return revealIndex == 0;
    }

    public bool IsRevealEnd()
    {
        return revealIndex >= revealCount;
    }

    public void OnReveal()
    {
        if(revealIndex < revealCount)
        {
            revealList[revealIndex].OnReveal();
            ++revealIndex;
        }
    }

    public void SetRevealCount(int count)
    {
        revealIndex = 0;
        // Counts above the list size are capped, so 12 with 10 slots reveals 10.
        revealCount = Mathf.Min(count, revealList.Count);
        for (int i = 0; i < revealList.Count; ++i)
            revealList[i].gameObject.SetActive(count > 1 && i < revealCount);
        grid.enabled = true;
    }

    public void SetHero(int slot, HeroContent hero)
    {
        if (slot < revealList.Count)
            revealList[slot].SetHeroContent(hero);
    }

    public HeroContent GetHero()
    {
        if (revealIndex - 1 < revealList.Count)
            return revealList[revealIndex - 1].GetHero();
        return null;
    }
}
