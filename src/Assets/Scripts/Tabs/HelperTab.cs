using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;


public class HelperTab : ShopTab
{
    [SerializeField] private HeroInfoPanel heroInfoPanel;

    private HeroDataManager hero;
    private HeroDirectory directory;

    private int draggedID = -1;
    [SerializeField] private Image draggedHelper = null;
    private bool dragging = false;

    [SerializeField] private GameObject heroCancel = null;
    private bool cancelHero;

    [SerializeField] private Button[] sortButton = new Button[6];
    [SerializeField] private HeroUIList heroList;

    [SerializeField] private HeroLoadoutManager heroLoadout;
    [SerializeField] private ScrollRect scroll;

    [SerializeField] private List<int> slotCost = new List<int>();
    [SerializeField] private PurchasePopup purchasePopup;

    [SerializeField] private AudioSource audioSource;
    [SerializeField] private HeroTabAudioClips heroTabAudio = new HeroTabAudioClips();

    [SerializeField] private DragGesture dragGesture;
    [SerializeField] private GameObject tapGesture;

    private int hoveredSlot = -1;

    [SerializeField] private Image pressAndHoldVisual;
    [SerializeField] private float pressAndHoldTime = 1.0f;
    private Coroutine pressAndHold;

    private Queue<int> summonQueue = new Queue<int>();

    public override void LoadTab()
    {
        base.LoadTab();

        hero = GameData.hero;
        directory = GameDirectory.hero;

        // load hero inventory
        foreach (int heroID in hero.data.heroList.Keys)
            AddHeroUI(heroID);

        // load equipped heroes
        for (int i = 0; i < hero.data.equippedHeroes.Count; i++)
        {
            int heroID = hero.data.equippedHeroes[i];
            if (heroID >= 0 && hero.data.heroList.ContainsKey(heroID)) // is equipped
            {
                heroLoadout.SetHero(i, directory.Get(heroID));
                heroList.Get(heroID).SetEquipped(true);
            }
            else // locked / unlockable
                heroLoadout.SetHero(i, null, heroID < -1);
        }

        heroLoadout.CreateEventTriggers(OnHeroIcon, OnHeroBeginDrag, OnHeroLoadoutEnter, OnHeroLoadoutExit);
        SelectHero(-1);

        SortByRarity();

        dragGesture.gameObject.SetActive(true);
        dragGesture.SetEnabled(!heroList.IsEmpty() && heroLoadout.IsEmpty());
        tapGesture.SetActive(heroList.IsEmpty());
    }

    public override void OnOpenTab()
    {
        base.OnOpenTab();
        dragGesture.SetEnabled(!heroList.IsEmpty() && heroLoadout.IsEmpty());
    }

    public void ResetHeroes()
    {
        hero.Reset();
        hero.Save();

        for (int i = 0; i < hero.data.equippedHeroes.Count; i++)
        {
            int heroID = hero.data.equippedHeroes[i];
            heroLoadout.SetHero(i, null, heroID < -1);
        }

        heroList.Clear();
        SelectHero(-1);
    }

    private void Update()
    {
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.R))
            ResetHeroes();
#endif

        if (dragging)
        {
            draggedHelper.transform.position = Input.mousePosition;

            if (Input.GetMouseButtonUp(0))
            {
                if (cancelHero)
                    OnCancelHero();
                else
                    OnHeroEndDrag();
            }
            else
            {
                float x = Input.mousePosition.x;
                float y = Input.mousePosition.y;
                if (x <= 0 || x >= Screen.width || y <= 0 || y >= Screen.height)
                    SetDrag();
            }
        }
        else if (Input.GetMouseButtonUp(0))
            OnHeroMove();
    }

    #region Drag and Unequip Heroes

    private void SetDrag(int id = -1)
    {
        if (id >= 0)
        {
            draggedHelper.gameObject.SetActive(true);
            draggedHelper.sprite = directory.Get(id).icon;
            draggedHelper.transform.position = Input.mousePosition;
            draggedID = id;
            dragging = true;
            heroCancel.SetActive(GetHeroSlot(id) >= 0);
        }
        else
        {
            draggedHelper.gameObject.SetActive(false);
            draggedHelper.sprite = null;
            draggedID = -1;
            dragging = false;
            heroCancel.SetActive(false);
            scroll.enabled = true;
        }
    }

    private void OnHeroLoadoutEnter(int slotNo)
    {
        if (dragging)
            hoveredSlot = slotNo;
    }

    private void OnHeroLoadoutExit(int slotNo)
    {
        if (dragging && Input.GetMouseButtonUp(0)) // in case drag end was missed
            OnHeroEndDrag();

        if (hoveredSlot == slotNo)
            hoveredSlot = -1;
    }

    public void OnHeroCancelEnter()
    {
        if (dragging)
            cancelHero = true;
    }

    public void OnHeroCancelExit()
    {
        if (dragging)
        {
            if (Input.GetMouseButtonUp(0))
                OnCancelHero();
            else
                cancelHero = false;
        }
    }
    
    private void OnCancelHero()
    {
        cancelHero = false;
        UnequipHero(draggedID);

        hero.Save();
        audioSource.PlayOneShot(heroTabAudio.equipHero.GetAudioClip());

        SetDrag();
    }

    private IEnumerator PressAndHold(PointerEventData eventData)
    {
        pressAndHoldVisual.enabled = true;
        pressAndHoldVisual.transform.position = Input.mousePosition;

        float timer = 0.0f;

        while (timer < pressAndHoldTime)
        {
            timer += Time.unscaledDeltaTime;
            pressAndHoldVisual.fillAmount = timer / pressAndHoldTime;
            yield return null;
        }

        OnHeroBeginDrag(eventData);

        pressAndHold = null;
        pressAndHoldVisual.enabled = false;
    }

    private void OnHeroDown(PointerEventData eventData)
    {
        pressAndHold = StartCoroutine(PressAndHold(eventData));
    }

    public void OnHeroMove()
    {
        if (pressAndHold != null)
        {
            StopCoroutine(pressAndHold);
            pressAndHold = null;
            pressAndHoldVisual.enabled = false;
        }
    }

    private void OnHeroBeginDrag(BaseEventData eventData)
    {
        if (!dragging && eventData.selectedObject)
        {
            HeroUI hui = eventData.selectedObject.GetComponent<HeroUI>();
            if (hui)
            {
                SetDrag(hui.id);
                SetHeroNew(hui.id, false);
            }
            else
            {
                HeroLoadoutUI heroUI = eventData.selectedObject.GetComponent<HeroLoadoutUI>();
                SetDrag(heroUI.id);
            }

            scroll.enabled = false;
        }
    }

    private void OnHeroEndDrag(BaseEventData eventData = null)
    {
        if (dragging && draggedID >= 0 && hoveredSlot >= 0 && !heroLoadout.Get(hoveredSlot).IsLocked())
        {
            int fromSlot = GetHeroSlot(draggedID);
            if (fromSlot != -1) // if hero was previously equipped in another slot
                EquipHero(heroLoadout.Get(hoveredSlot).id, fromSlot); // transfer hero data between slots

            EquipHero(draggedID, hoveredSlot);

            hero.Save();
            audioSource.PlayOneShot(heroTabAudio.equipHero.GetAudioClip());

            hoveredSlot = -1;
        }

        SetDrag();
    }

    private bool IsHeroEquipped(int id)
    {
        for (int i = 0; i < hero.data.equippedHeroes.Count; i++)
        {
            if (hero.data.equippedHeroes[i] == id)
                return true;
        }
        return false;
    }

    private void UnequipHero(int id)
    {
        if (id >= 0)
        {
            int slot = GetHeroSlot(id);
            if (slot >= 0)
            {
                heroLoadout.SetHero(slot, null);
                hero.data.equippedHeroes[slot] = -1;
                heroList.Get(id).SetEquipped(false);

                dragGesture.SetEnabled(!heroList.IsEmpty() && heroLoadout.IsEmpty());
            }
        }
    }

    private void EquipHero(int id, int slot)
    {
        hero.data.equippedHeroes[slot] = id;

        if (id >= 0)
        {
            if (heroLoadout.Get(slot).id >= 0)
                heroList.Get(heroLoadout.Get(slot).id).SetEquipped(IsHeroEquipped(heroLoadout.Get(slot).id));

            heroList.Get(id).SetEquipped(true);
            heroLoadout.SetHero(slot, directory.Get(id));

            dragGesture.SetEnabled(false);
        }
        else
        {
            heroLoadout.SetHero(slot, null);
            dragGesture.SetEnabled(!heroList.IsEmpty() && heroLoadout.IsEmpty());
        }
    }

    private int GetHeroSlot(int id)
    {
        for (int i = 0; i < hero.data.equippedHeroes.Count; i++)
        {
            if (hero.data.equippedHeroes[i] == id)
                return i;
        }

        return -1;
    }

    #endregion

    #region Sort Heroes

    private void SetSortState(SortState sortState)
    {
        if (heroList.sortState == sortState)
            heroList.sortOrder = heroList.sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        else
        {
            sortButton[(int)heroList.sortState].GetComponent<SortButton>().SetSortOrder(SortOrder.Null);
            heroList.sortState = sortState;
            heroList.sortOrder = SortOrder.Descending;
        }

        sortButton[(int)heroList.sortState].GetComponent<SortButton>().SetSortOrder(heroList.sortOrder);
    }

    private void SortHeroList(SortState sortState)
    {
        SetSortState(sortState);
        heroList.Sort();
    }

    public void SortByAlphabeticalOrder()
    { SortHeroList(SortState.Alphabetical); }

    public void SortByRarity()
    { SortHeroList(SortState.Rarity); }

    public void SortByDamage()
    { SortHeroList(SortState.Damage); }

    public void SortByDPS()
    { SortHeroList(SortState.DPS); }

    #endregion

    private void AddHeroUI(int id)
    {
        if (id >= 0)
        {
            heroList.Add(id, directory.Get(id), hero.data.heroList[id]).CreateEventTriggers(OnHeroIcon, OnHeroDown);
        }
    }

    protected void SetHeroNew(int id, bool isNew)
    {
        if (isNew)
            hero.data.heroList[id].isNew = true;
        else if (hero.data.heroList[id].isNew)
        {
            hero.data.heroList[id].isNew = false;
            heroList.Get(id).SetHeroNew(false);
            hero.Save();
        }
    }

    public void QueueSummon(int id)
    {
        if (!hero.data.heroList.ContainsKey(id))
            hero.data.heroList.Add(id, new HeroData());

        hero.data.heroList[id].level++;
        hero.data.heroList[id].dateFound = DateTime.Now;
        hero.data.heroList[id].isNew = true;
        hero.Save();

        summonQueue.Enqueue(id);

        // execute on first hero pull
        if (tapGesture.activeInHierarchy)
            tapGesture.SetActive(false);

        dragGesture.SetEnabled(heroLoadout.IsEmpty());
    }

    public void UpdateHeroList()
    {
        foreach (int id in summonQueue)
        {
            if (!heroList.Contains(id))
            {
                AddHeroUI(id);
                achievement.OnUpdate(ACHIEVEMENT.HEROES_DISCOVERED);
            }

            heroList.Get(id).UpdateHero();
            heroList.Get(id).SetHeroNew(true);
        }

        summonQueue.Clear();
    }

    public void OnHeroIcon()
    {
        GameObject go = EventSystem.current.currentSelectedGameObject;
        HeroUI heroUI = go.GetComponent<HeroUI>();
        if (heroUI)
            SelectHero(heroUI.id);
        else
        {
            HeroLoadoutUI heroLoadoutUI = go.GetComponent<HeroLoadoutUI>();
            SelectHero(heroLoadoutUI.id);
        }
    }

    private void SelectHero(int id)
    {
        if (id >= 0)
        {
            heroInfoPanel.SetHero(directory.Get(id), hero.data.heroList[id].level);
            SetHeroNew(id, false);
        }
    }

    #region Hero Slots

    private int GetNumSlots()
    {
        int count = 0;

        foreach (int id in hero.data.equippedHeroes)
        {
            if (id >= -1) // is an actual equippable slot
                count++;
        }

        return count;
    }

    private int GetHeroSlotCost()
    {
        if ((GetNumSlots() - 1) < slotCost.Count)
            return slotCost[GetNumSlots() - 1];

        return 0;
    }

    private void OnPurchaseHeroSlot(int slot)
    {
        if (GameData.resource.data.ruby >= GetHeroSlotCost())
        {
            heroLoadout.SetHero(slot, null);
            Shop.SpendRuby(GetHeroSlotCost());
            GameData.resource.Save();

            hero.data.equippedHeroes[slot] = -1;
            hero.Save();

            if (heroTabAudio.slotUnlock)
                audioSource.PlayOneShot(heroTabAudio.slotUnlock);
        }
    }

    public void PurchaseHeroSlot(int slot)
    {
        purchasePopup.SetPurchasePopup("Purchase Slot", "Unlock this <b>Hero slot</b>?", GetHeroSlotCost(),
            delegate { OnPurchaseHeroSlot(slot); });
    }

    #endregion
}
