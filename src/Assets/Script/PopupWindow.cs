/*
 * Opens a window by scaling it from zero up to the scale it had at Awake, using a coroutine.
 * Hiding stops coroutines and deactivates the object. With softPopup set, a left click outside the
 * window's rect closes it.
 */
using System.Collections;
using UnityEngine;

public class PopupWindow : MonoBehaviour
{
    [SerializeField] private GameObject window;
    [SerializeField] private bool softPopup = true;
    [SerializeField] private float popupSpeed = 25f;
    private Vector3 scale;
    private IEnumerator DoPopup()
    {
        window.transform.localScale = new Vector3(0, 0, 0);
        while (true)
        {
            // Each frame covers a frame-scaled fraction of the remaining gap, which eases out. The
            // snap below makes the loop end once the squared distance drops under 0.0001.
            window.transform.localScale = Vector3.Lerp(window.transform.localScale, scale, Time.deltaTime * popupSpeed);
            if ((window.transform.localScale - scale).sqrMagnitude < 0.0001f)
            {
                window.transform.localScale = scale;
                break;
            }    
            yield return null;
        }
    }
    public virtual void ShowPopup()
    {
        gameObject.SetActive(true);
        StartCoroutine(DoPopup());
    }
    public virtual void HidePopup()
    {
        // Stopping coroutines first ensures an unfinished scale-up does not keep running.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }
    private void Awake()
    {
        if (!window)
        {
            window = gameObject;
        }
        // The stored scale is the target for every popup, so the window's scale at Awake is the
        // one it always returns to.
        scale = window.transform.localScale;
    }
    private void Update()
    {
        if (softPopup && Input.GetMouseButtonDown(0))
        {
            Rect popupWindow = window.GetComponent<RectTransform>().rect;
            // A RectTransform's rect is local to its pivot. Adding the window's position shifts it
            // so it can be tested against Input.mousePosition.
            popupWindow.position += new Vector2(window.transform.position.x, window.transform.position.y);
            if(!popupWindow.Contains(Input.mousePosition))
            {
                HidePopup();
            }
        }
    }
}
