/*
 * Runs the spell shop tab: spell cards with gold upgrades, the row of equipped-spell slots, drag
 * and drop between them, and ruby purchase of extra slots. The saved equippedSpells list holds one
 * entry per owned slot, with SPELL.Null meaning empty, so its Count is the number of unlocked
 * slots and later slots are shown locked. A drag starts either after holding a card for
 * pressAndHoldTime or from a loadout slot's BeginDrag trigger. Update then follows the mouse and,
 * on release, drops onto the hovered slot or, over the cancel area, unequips. Each change to
 * equipped spells, gold or rubies is saved at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class SpellTabAudioClips
{
    public RandomAudioClip equipSpell;
    public AudioClip slotUnlock;
}

public class SpellTab : ShopTab
{
    private SpellDataManager spell;
    private SpellDirectory directory;
    
    [SerializeField] private UnlockAnimQueue spellUnlock;
    [SerializeField] private SpellUIList spellList;

    [SerializeField] private SpellLoadoutManager spellLoadout;

    [SerializeField] private Image draggedSpell;
    /// <summary>
    /// Set between BeginDrag and EndDrag; hover and cancel callbacks act only while it is true.
    /// </summary>
    private bool dragging = false;
    [SerializeField] private GameObject spellCancel;
    private bool cancelSpell = false;
    private SPELL draggedID = SPELL.Null;

    [SerializeField] private PurchasePopup purchasePopup;
    [SerializeField] private List<int> slotCost = new List<int>();

    [SerializeField] private SpellTabAudioClips spellTabAudio = new SpellTabAudioClips();
    [SerializeField] private AudioSource audioSource;

    /// <summary>
    /// The loadout slot under the pointer during a drag, or -1 when none is.
    /// </summary>
    private int hoveredSlot = -1;

    [SerializeField] private DragGesture dragGesture;
    [SerializeField] private SpellLockManager spellLock;

    public override void LoadTab()
    {
        base.LoadTab();
        spell = GameData.spell;
        directory = GameDirectory.spell;

        spellList.AddSpellUI(
            directory, 
            spell.data, 
            UpgradeSpell, 
            OnSpellDown);

        // Queues unlock animations in an order where step i takes the spell j with j/3 + (j%3)*5
        // == i. For example, i=0 takes j=0, i=1 takes j=3 and i=5 takes j=1. Only spells not yet
        // unlocked whose stage requirement is met are queued.
        for (int i = 0; i < (int)SPELL.Null; i++)
        {
            for (int j = 0; j < (int)SPELL.Null; j++)
            {
                if (j / 3 + (j % 3) * 5 == i)
                {
                    if (!spell.data.spellUnlocked[j] && spellList.Get(j).CanBeUnlocked())
                    {
                        spellUnlock.QueueSpellAnim(spellList.Get(j));
                        break;
                    }
                }
            }
        }
        
        // Spell Loadout;
        for (int slot = 0; slot < spellLoadout.GetNumSlots(); ++slot)
        {
            // Slots below the saved count are unlocked and show their spell or stay empty; the
            // rest are shown locked and empty.
            if (slot < spell.data.equippedSpells.Count)
            {
                SPELL id = spell.data.equippedSpells[slot];
                if (id < SPELL.Null)
                    spellLoadout.SetSpell(
                        slot,
                        id,
                        directory.Get(id).icon);
                else
                    spellLoadout.SetSpell(
                        slot,
                        id,
                        null);
            }
            else
                spellLoadout.SetSpell(
                    slot,
                    SPELL.Null,
                    null,
                    true);
        }
        spellLoadout.CreateEventTriggers(OnSpellBeginDrag, OnSpellLoadoutEnter, OnSpellLoadoutExit);
        dragGesture.gameObject.SetActive(true);
        // The drag gesture is enabled only while no slot holds a spell, and every equip or unequip
        // below keeps it in step.
        dragGesture.SetEnabled(spellLoadout.IsEmpty());
        
        spellLock.UpdateLocks();
    }

    public override void OnOpenTab()
    {
        base.OnOpenTab();
        // Gold may have changed while the tab was closed, so each card's upgrade button is
        // refreshed.
        spellList.RefreshUpgradeButtons();

        dragGesture.SetEnabled(spellLoadout.IsEmpty());
    }

    public void OnIdleProgression()
    {
        spellList.OnIdleProgression();
        spellLock.UpdateLocks();
    }

    protected void OnResetSpells()
    {
        spellList.OnResetSpells();
        spellLock.UpdateLocks();
    }

    public void SoftResetSpells()
    {
        // The soft reset is saved before the list and locks refresh from it.
        spell.data.SoftReset();
        spell.Save();
        OnResetSpells();
    }
    
    public void ResetSpells()
    {
        spell.Reset();
        spell.Save();

        // After the reset, slots within the equipped count are refilled from equippedSpells and
        // unlocked; the remaining slots are locked and empty.
        for (int slot = 0; slot < spellLoadout.GetNumSlots(); ++slot)
        {
            if (slot < GetNumSlots())
                spellLoadout.SetSpell(
                    slot,
                    spell.data.equippedSpells[slot],
                    directory.Get(slot).icon,
                    slot >= GetNumSlots());
            else
                spellLoadout.SetSpell(
                    slot,
                    SPELL.Null,
                    null,
                    slot >= GetNumSlots());
        }
        
        OnResetSpells();
    }

    void Update()
    {
        if (dragging)
        {
            draggedSpell.transform.position = Input.mousePosition;
            
            if (Input.GetMouseButtonUp(0))
            {
                // Releasing over the cancel area unequips the dragged spell. Otherwise the spell
                // is dropped onto hoveredSlot, if one is set.
                if (cancelSpell)
                    OnCancelSpell();
                else
                    OnSpellEndDrag();
            }
            else
            {
                float mouseX = Input.mousePosition.x;
                float mouseY = Input.mousePosition.y;

                // Reaching a screen edge ends the drag without equipping anything.
                if (mouseX <= 0 || 
                    mouseX >= Screen.width || 
                    mouseY <= 0 || 
                    mouseY >= Screen.height)  
                {
                    EndDrag();
                }
            }   
        }
        else
        {
            // A release before the hold time elapses stops the pending press-and-hold, so a short
            // tap never starts a drag.
            if (Input.GetMouseButtonUp(0))
                OnSpellMove();
        }
    }

    private int GetNumSlots()
    {
        return spell.data.equippedSpells.Count;
    }

    private void OnSpellLoadoutEnter(int slotNo)
    {
        if (dragging)
        {
            hoveredSlot = slotNo;
        }
    }

    private void OnSpellLoadoutExit(int slotNo)
    {
        // If the release is seen during the exit, the drop runs before hoveredSlot is cleared, so
        // it still targets this slot.
        if (dragging && Input.GetMouseButtonUp(0))
            OnSpellEndDrag();

        if (hoveredSlot == slotNo)
            hoveredSlot = -1;
    }

    public void OnSpellCancelEnter()
    {
        if (dragging)
        {
            draggedSpell.color = new Color(1.0f, 0.33f, 0.33f, draggedSpell.color.a);
            cancelSpell = true;
        }
    }

    public void OnSpellCancelExit()
    {
        if (dragging)
        {
            // A release seen on exit still counts as a cancel; otherwise the red tint and the flag
            // are undone.
            if (Input.GetMouseButtonUp(0))
                OnCancelSpell();
            else
            {
                draggedSpell.color = new Color(1.0f, 1.0f, 1.0f, draggedSpell.color.a);
                cancelSpell = false;
            }
        }
    }

    /// <summary>
    /// Restores the tint, removes the dragged spell from its slot, saves and plays the equip sound
    /// before the drag ends.
    /// </summary>
    private void OnCancelSpell()
    {
        draggedSpell.color = new Color(1.0f, 1.0f, 1.0f, draggedSpell.color.a);
        cancelSpell = false;

        UnequipSpell(draggedID);
        spell.Save();

        audioSource.PlayOneShot(spellTabAudio.equipSpell.GetAudioClip());
        EndDrag();
    }

    [SerializeField] private float pressAndHoldTime = 1.0f;
    Coroutine pressAndHold = null;
    /// <summary>
    /// With pressAndHoldTime at zero or below there is no yield, so the drag begins inside the
    /// StartCoroutine call itself.
    /// </summary>
    IEnumerator PressAndHold(PointerEventData eventData)
    {
        if( pressAndHoldTime > 0f )
            yield return new WaitForSeconds(pressAndHoldTime);

        OnSpellBeginDrag(eventData);
    }

    private void OnSpellDown(PointerEventData eventData)
    {
        pressAndHold = StartCoroutine(PressAndHold(eventData));
    }

    public void OnSpellMove()
    {
        if (pressAndHold != null)
        {
            StopCoroutine(pressAndHold);
            pressAndHold = null;
        }
    }

    private void BeginDrag(SPELL id)
    {
        if (id < SPELL.Null)
        {
            dragging = true;
            draggedSpell.gameObject.SetActive(true);

            draggedSpell.transform.position = Input.mousePosition;
            draggedID = id;
            draggedSpell.sprite = directory.Get(id).icon;
            // Scrolls the list to the dragged spell's tier, converted to a zero-based index.
            spellList.SetScroll(spellList.Get(draggedID).tier - 1, false);

            // The cancel area appears only when the spell already sits in some slot.
            spellCancel.SetActive(GetSpellSlot(id) >= 0);
        }
    }

    /// <summary>
    /// Uses the EventSystem's selected object. A spell card may be dragged only once learned (level
    /// above 0), while a loadout slot always may. A drag already in progress is left alone.
    /// </summary>
    public void OnSpellBeginDrag(BaseEventData baseEvent)
    {
        if (!dragging && baseEvent.selectedObject != null)
        {
            Button button = baseEvent.selectedObject.GetComponent<Button>();
            
            SpellUI spellUI = button.GetComponent<SpellUI>();
            SpellLoadoutUI spellLoadoutUI = button.GetComponent<SpellLoadoutUI>();

            if (spellUI && spellUI.level > 0) BeginDrag(spellUI.id);
            else if (spellLoadoutUI) BeginDrag(spellLoadoutUI.id);
        }
    }

    private void EndDrag()
    {
        dragging = false;
        draggedSpell.gameObject.SetActive(false);
        draggedID = SPELL.Null;
        draggedSpell.sprite = null;
        spellCancel.SetActive(false);
    }

    /// <summary>
    /// Drops onto an unlocked hovered slot, swapping when the dragged spell is already equipped.
    /// With A in slot 0 and B in slot 2, dropping A on slot 2 first puts B in slot 0, then A in
    /// slot 2. If slot 2 was empty, slot 0 becomes empty. Any other release just ends the drag.
    /// </summary>
    public void OnSpellEndDrag(BaseEventData baseEvent = null)
    {
        if (dragging && 
            draggedID < SPELL.Null && 
            hoveredSlot >= 0 &&
            !spellLoadout.Get(hoveredSlot).IsLocked())
        {
            int slot = GetSpellSlot(draggedID);
            if (slot != -1)
                EquipSpell(spellLoadout.Get(hoveredSlot).id, slot);

            EquipSpell(draggedID, hoveredSlot);
            spell.Save();

            audioSource.PlayOneShot(spellTabAudio.equipSpell.GetAudioClip());
            hoveredSlot = -1;
        }

        EndDrag();
    }

    private void UnequipSpell(SPELL id)
    {
        if (id < SPELL.Null)
        {
            int slot = GetSpellSlot(id);

            if (slot >= 0)
            {
                // The icon is ignored by SetSpell because the id passed is SPELL.Null.
                spellLoadout.SetSpell(
                    slot,
                    SPELL.Null,
                    directory.Get(id).icon);
                spell.data.equippedSpells[slot] = SPELL.Null;
                dragGesture.SetEnabled(spellLoadout.IsEmpty());
            }
        }
    }

    /// <summary>
    /// Any id at or past SPELL.Null clears the slot. The saved list entry is overwritten either
    /// way.
    /// </summary>
    private void EquipSpell(SPELL id, int slot)
    {     
        if (id < SPELL.Null)
        {
            spellLoadout.SetSpell(
                slot,
                id,
                directory.Get(id).icon);
            dragGesture.SetEnabled(false);
        }
        else
        {
            spellLoadout.SetSpell(
                slot,
                SPELL.Null,
                null);
            dragGesture.SetEnabled(spellLoadout.IsEmpty());
        }
        spell.data.equippedSpells[slot] = id;
    }

    /// <summary>
    /// Returns the first slot holding id, or -1. Called with SPELL.Null, it finds the first empty
    /// slot.
    /// </summary>
    private int GetSpellSlot(SPELL id)
    {
        for (int i = 0; i < spell.data.equippedSpells.Count; i++)
        {
            if (spell.data.equippedSpells[i] == id)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// The next slot's price is indexed by owned slots minus one, so owning 3 slots reads
    /// slotCost[2]. Past the end of the list the slot is free.
    /// </summary>
    private int GetSpellSlotCost()
    {
        if (GetNumSlots() - 1 < slotCost.Count)
            return slotCost[GetNumSlots() - 1];
        
        return 0;
    }

    /// <summary>
    /// The cost is read before equippedSpells.Add, because adding shifts the index GetSpellSlotCost
    /// uses. The new slot is shown unlocked at index Count, where the added entry will sit.
    /// </summary>
    private void OnPurchaseSpellSlot()
    {
        if (GameData.resource.data.ruby >= GetSpellSlotCost())
        {
            spellLoadout.SetSpell(
                spell.data.equippedSpells.Count,
                SPELL.Null,
                null);

            Shop.SpendRuby(GetSpellSlotCost());
            GameData.resource.Save();

            spell.data.equippedSpells.Add(SPELL.Null);
            spell.Save();

            if (spellTabAudio.slotUnlock)
                audioSource.PlayOneShot(spellTabAudio.slotUnlock);
        }
    }

    public void PurchaseSpellSlot()
    {
        // The popup is given OnPurchaseSpellSlot as its callback, and that callback checks rubies.
        purchasePopup.SetPurchasePopup(
            "Purchase Slot",
            "Unlock <b>Spell slot</b>?",
            GetSpellSlotCost(),
            OnPurchaseSpellSlot
        );
    }

    /// <summary>
    /// The cost is read at the current level before the level is incremented, and UpdateUI then
    /// shows the new level; gold is not checked here. OnSpellUpgraded lets the other cards refresh
    /// their buttons against the reduced gold.
    /// </summary>
    public void UpgradeSpell(SPELL id)
    {
        SpellUI ui = spellList.Get(id);
        Shop.SpendGold(ui.GetCost());
        GameData.resource.Save();

        spell.data.spellList[(int)id]++;
        ui.UpdateUI();

        spell.Save();

        spellList.OnSpellUpgraded(ui);
    }
}
