/*
 * One loadout slot: it stores its spell id and slot number and forwards pointer enter and exit to
 * the callbacks given in CreateEventTriggers. When locked it disables its Button and EventTrigger,
 * so it can be neither clicked nor dragged from.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpellLoadoutUI : MonoBehaviour, 
    IPointerEnterHandler, 
    IPointerExitHandler
{
    [SerializeField] private GameObject lockChild;
    private bool locked;
    
    public SPELL id;
    public int slotNo;

    private UnityAction<int> PointerEnter;
    private UnityAction<int> PointerExit;

    void Awake()
    {
        lockChild.SetActive(false);
    }

    public bool IsLocked()
    {
        return locked;
    }
    
    public void SetLocked(bool locked)
    {
        // Needs a Button and an EventTrigger on the same object. The lock child is visible only
        // while locked.
        this.locked = locked;

        Button button = GetComponent<Button>();
        EventTrigger eventTrigger = GetComponent<EventTrigger>();
        button.enabled = !locked;
        eventTrigger.enabled = !locked;
        lockChild.SetActive(locked);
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

    /// <summary>
    /// BeginDrag is registered as an EventTrigger entry and receives BaseEventData. Enter and exit
    /// are kept as fields and called with slotNo from the pointer handlers, which do nothing until
    /// these are set.
    /// </summary>
    public void CreateEventTriggers(
        UnityAction<BaseEventData> BeginDrag,
        UnityAction<int> OnEnter, 
        UnityAction<int> OnExit)
    {
        EventTrigger trigger = GetComponent<EventTrigger>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.BeginDrag;
        entry.callback.AddListener(BeginDrag);
        trigger.triggers.Add(entry);

        PointerEnter = OnEnter;
        PointerExit = OnExit;
    }
}
