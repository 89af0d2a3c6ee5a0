/*
 * Keeps a scrollbar on this object and a scroll view's vertical position mirrored both ways.
 * Moving either one sets the other. The Scrollbar is fetched in Start, so it must share this
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixedScrollbar : MonoBehaviour
{
    private Scrollbar scrollBar;
    [SerializeField] private ScrollRect scrollRect;

    public void OnScrollBarValueChanged(float value)
    {
        scrollRect.verticalNormalizedPosition = value;
    }

    public void OnScrollRectValueChanged(Vector2 value)
    {
        scrollBar.value = value.y;
    }

    void Start()
    {
        scrollBar = GetComponent<Scrollbar>();
        scrollBar.onValueChanged.AddListener(OnScrollBarValueChanged);
        scrollRect.onValueChanged.AddListener(OnScrollRectValueChanged);
    }
}
