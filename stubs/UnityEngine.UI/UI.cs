// Stand-in for UnityEngine.UI: controls as plain state holders; a Scrollbar calls its listeners when its value changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public class Image : Graphic
    {
        public float fillAmount { get; set; } = 1f;
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// A plain value in this stub; Unity's Slider clamps it to its range and fires
        /// onValueChanged.
        /// </summary>
        public float value { get; set; }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        float current;
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float value
        {
            get => current;
            // Unlike Unity, the value is stored and sent without being clamped to 0 to 1.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        float vertical = 1f;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public float verticalNormalizedPosition
        {
            get => vertical;
            set { if (vertical == value) return; vertical = value; onValueChanged.Invoke(new Vector2(0, value)); }
        }
    }

    public class GridLayoutGroup : MonoBehaviour { }
}
