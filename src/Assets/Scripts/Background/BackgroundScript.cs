/*
 * Scrolls a UI background steadily in one direction and jumps it back by its full size once its
 * anchored position crosses zero, which gives an endless loop when the image tiles. Start makes
 * the speed non-negative, so only the enum sets the direction.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
    private enum ScrollDirection { Up, Down, Left, Right }

    [SerializeField] private ScrollDirection scrollDir;
    [SerializeField] private float scrollSpeed = 1.0f;

    private RectTransform rectTransform;

    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        scrollSpeed = Mathf.Abs(scrollSpeed);
    }

    private void Update()
    {
        switch (scrollDir)
        {
            case ScrollDirection.Up:

                // Movement is applied to the world position, while the wrap check reads the
                // anchored position in canvas units.
                transform.position += Vector3.up * scrollSpeed * Time.deltaTime;
                if (rectTransform.anchoredPosition.y >= 0.0f)
                {
                    // Example: with a height of 1080, reaching y 0 moves the background back to y
                    // -1080, so for this direction it must start below zero.
                    rectTransform.anchoredPosition += Vector2.down * rectTransform.sizeDelta.y;
                }
                break;

            case ScrollDirection.Left:

                transform.position += Vector3.left * scrollSpeed * Time.deltaTime;
                if (rectTransform.anchoredPosition.x <= 0.0f)
                {
                    rectTransform.anchoredPosition += Vector2.right * rectTransform.sizeDelta.x;
                }
                break;

            case ScrollDirection.Down:

                transform.position += Vector3.down * scrollSpeed * Time.deltaTime;
                if (rectTransform.anchoredPosition.y <= 0.0f)
                {
                    rectTransform.anchoredPosition += Vector2.up * rectTransform.sizeDelta.y;
                }
                break;

            case ScrollDirection.Right:

                transform.position += Vector3.right * scrollSpeed * Time.deltaTime;
                if (rectTransform.anchoredPosition.x >= 0.0f)
                {
                    rectTransform.anchoredPosition += Vector2.left * rectTransform.sizeDelta.x;
                }
                break;
        }
    }
}
