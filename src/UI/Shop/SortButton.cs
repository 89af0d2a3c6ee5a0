/*
 * Shows a sort direction on a button with an arrow character and a highlighted sprite for either
 * direction. When unsorted it shows no text and the original sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortButton : MonoBehaviour
{
    [SerializeField] private Text indicator;
    [SerializeField] private char descendingIndicator = '▼';
    [SerializeField] private char ascendingIndicator = '▲';

    [SerializeField] private Sprite selectedSprite;
    private Sprite normalSprite;
    private Image image;

    private bool selected = false;

    /// <summary>
    /// The sprite present at startup is kept as the unselected look so SortOrder.Null can restore
    /// it. The button starts unsorted.
    /// </summary>
    void Awake()
    {
        image = GetComponent<Image>();
        normalSprite = image.sprite;
        SetSortOrder(SortOrder.Null);
    }
    
    public void SetSortOrder(SortOrder sortOrder)
    {
        switch (sortOrder)
        {
            case SortOrder.Ascending:
                indicator.text = ascendingIndicator.ToString();
                image.sprite = selectedSprite;
                break;

            case SortOrder.Descending:
                indicator.text = descendingIndicator.ToString();
                image.sprite = selectedSprite;
                break;

            case SortOrder.Null:
                indicator.text = null;
                image.sprite = normalSprite;
                break;
        }
    }
}
