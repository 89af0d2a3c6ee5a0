/*
 * Owns the loadout slot widgets found under this object, numbers them in child order, and forwards
 * slot lookups, event wiring and hero or lock changes to each one.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class HeroLoadoutManager : MonoBehaviour
{
    private HeroLoadoutUI[] heroLoadout = new HeroLoadoutUI[6];

    private void Awake()
    {
        // This replaces the six-element array with whatever children exist; the numbering loop
        // below needs at least six of them.
        heroLoadout = GetComponentsInChildren<HeroLoadoutUI>();

        for (int i = 0; i < 6; i++)
            heroLoadout[i].slotNo = i;
    }

    public HeroLoadoutUI Get(int slot)
    { return heroLoadout[slot]; }

    public int GetNumSlots()
    { return heroLoadout.Length; }

    /// <summary>
    /// A slot counts as filled when its id is not negative; empty and locked slots both hold -1.
    /// </summary>
    public bool IsEmpty()
    {
        for (int i = 0; i < heroLoadout.Length; i++)
        {
            if (heroLoadout[i].id >= 0)
                return false;
        }

        return true;
    }

    public void CreateEventTriggers(UnityAction OnClick, UnityAction<BaseEventData> BeginDrag, 
                                    UnityAction<int> OnEnter, UnityAction<int> OnExit)
    {
        for (int i = 0; i < heroLoadout.Length; i++)
            heroLoadout[i].CreateEventTriggers(OnClick, BeginDrag, OnEnter, OnExit);
    }

    public void SetHero(int slot, HeroContent hero, bool locked = false)
    {
        heroLoadout[slot].SetHeroContent(hero);
        heroLoadout[slot].SetLocked(locked);
    }
}
