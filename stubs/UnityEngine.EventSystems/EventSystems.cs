// Stand-in for UnityEngine.EventSystems: the pointer interfaces, event data and EventTrigger entries.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData { }

    public class EventSystem : MonoBehaviour
    {
        static EventSystem instance;
        /// <summary>
        /// Creates an EventSystem on first use when none exists, whereas Unity's current is null
        /// without one.
        /// </summary>
        public static EventSystem current { get => instance != null ? instance : instance = new GameObject().AddComponent<EventSystem>(); }
        public GameObject currentSelectedGameObject { get; set; }
    }

    public enum EventTriggerType { BeginDrag }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
            public Entry() { }
        }
        public List<Entry> triggers { get; set; } = new List<Entry>();
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
