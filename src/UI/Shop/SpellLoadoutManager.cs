/*
 * Holds the loadout slot components found among its children and, by slot index, applies spells,
 * lock state and drag and hover callbacks to them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpellLoadoutManager : MonoBehaviour
{
    private SpellLoadoutUI[] spellLoadout = new SpellLoadoutUI[6];

    /// <summary>
    /// The preallocated array is replaced by the children found, in hierarchy order. The first six
    /// get slot numbers 0 to 5, which the hover callbacks report back.
    /// </summary>
    void Awake()
    {
        spellLoadout = GetComponentsInChildren<SpellLoadoutUI>();
        for (int i = 0; i < 6; i++)
            spellLoadout[i].slotNo = i;
    }

    public SpellLoadoutUI Get(int slot)
    {
        return spellLoadout[slot];
    }

    public int GetNumSlots()
    {
        return spellLoadout.Length;
    }

    /// <summary>
    /// True when every slot's id is SPELL.Null, locked slots included.
    /// </summary>
    public bool IsEmpty()
    {
        for (int i = 0; i < spellLoadout.Length; i++)
        {
            if (spellLoadout[i].id != SPELL.Null)
                return false;
        }
        return true;
    }

    public void CreateEventTriggers(
        UnityAction<BaseEventData> BeginDrag, 
        UnityAction<int> OnEnter,
        UnityAction<int> OnExit)
    {
        for (int i = 0; i < spellLoadout.Length; ++i)
            spellLoadout[i].CreateEventTriggers(BeginDrag, OnEnter, OnExit);
    }

    /// <summary>
    /// Any id at or past SPELL.Null counts as empty. The sprite argument is then ignored and the
    /// slot becomes a translucent dark square with alpha 0.35.
    /// </summary>
    public void SetSpell(int slot, SPELL id, Sprite sprite, bool locked = false)
    {
        spellLoadout[slot].id = id;
        spellLoadout[slot].SetLocked(locked);

        if (id >= SPELL.Null)
        {
            spellLoadout[slot].GetComponent<Image>().sprite = null;
            spellLoadout[slot].GetComponent<Image>().color = new Color(0, 0, 0, 0.35f);
        }
        else
        {
            spellLoadout[slot].GetComponent<Image>().sprite = sprite;
            spellLoadout[slot].GetComponent<Image>().color = Color.white;
        }
    }
}
