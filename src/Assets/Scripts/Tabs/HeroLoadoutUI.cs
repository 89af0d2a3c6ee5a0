/*
 * One loadout slot, which shows a hero icon or a cleared image and records the hero id. While it
 * is unlocked, it passes button clicks and drag starts to callbacks set by CreateEventTriggers.
 * Pointer enter and exit are reported with its slot number. Locking disables its Button and
 * EventTrigger and shows the lock object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class HeroLoadoutUI : MonoBehaviour,
                             IPointerEnterHandler,
                             IPointerExitHandler
{
    [SerializeField] private float iconSize = 100.0f;
    public int slotNo = 0;
    [SerializeField] private GameObject lockGo = null;
    private bool locked = false;

    [SerializeField] private Image icon;

    public int id = -1;

    private UnityAction<int> PointerEnter;
    private UnityAction<int> PointerExit;

    private void Awake()
    {
        lockGo.SetActive(false);
    }

    public bool IsLocked()
    { return locked; }

    /// <summary>
    /// Needs a Button and an EventTrigger on the same object; disabling them stops clicks and drag
    /// starts, but pointer enter and exit still report because they come from this component.
    /// </summary>
    public void SetLocked(bool locked)
    {
        this.locked = locked;
        Button button = GetComponent<Button>();
        EventTrigger eventTrigger = GetComponent<EventTrigger>();

        button.enabled = !locked;
        eventTrigger.enabled = !locked;
        lockGo.SetActive(locked);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (PointerEnter != null)
            PointerEnter(slotNo);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (PointerExit != null)
            PointerExit(slotNo);
    }

    public void CreateEventTriggers(UnityAction OnClick, UnityAction<BaseEventData> BeginDrag,
                                    UnityAction<int> OnEnter, UnityAction<int> OnExit)
    {
        GetComponent<Button>().onClick.AddListener(OnClick);

        EventTrigger eventTrigger = GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();

        entry.eventID = EventTriggerType.BeginDrag;
        // Each call adds another drag entry and click listener, so wiring a slot twice fires its
        // callbacks twice.
        entry.callback.AddListener(BeginDrag.Invoke);

        eventTrigger.triggers.Add(entry);

        PointerEnter = OnEnter;
        PointerExit = OnExit;
    }

    public void SetHeroContent(HeroContent hc)
    {
        // An empty slot gets id -1 and a clear colour, so a null sprite does not draw as a blank
        // white square.
        if (hc)
        {
            id = hc.id;
            icon.sprite = hc.icon;
            icon.color = Color.white;
        }
        else
        {
            id = -1;
            icon.sprite = null;
            icon.color = Color.clear;
        }
    }
}
