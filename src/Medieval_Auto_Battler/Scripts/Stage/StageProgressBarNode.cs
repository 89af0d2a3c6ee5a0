/*
 * Lays out one segment of the bar and sets its fill image: SetWidth places it and empties the
 * fill, SetFill and SetFilled show progress, and OnLerp and OnFlash pass on to optional
 * LerpComponents.
 */
using UnityEngine;
using UnityEngine.UI;

// One wave's part of the stage progress bar.
public class StageProgressBarNode : MonoBehaviour
{
    [SerializeField] private Image fill;
    [SerializeField] private float gap = 4f;
    [SerializeField] private LerpComponent unveil;
    [SerializeField] private LerpComponent flash;

    public void SetWidth(int index, float width)
    {
        RectTransform rect = (RectTransform)transform;
        // Width minus gap leaves space between neighbours: width 100 and gap 4 give a 96-wide
        // segment at x = index × 100.
        rect.sizeDelta = new Vector2(width - gap, rect.sizeDelta.y);
        rect.anchoredPosition = new Vector2(index * width, rect.anchoredPosition.y);
        fill.fillAmount = 0f;
    }

    public void OnLerp()
    {
        if (unveil)
            unveil.OnLerp();
    }

    public void OnFlash()
    {
        if (flash)
            flash.OnLerp();
    }

    public void OnBegin()
    {
        fill.fillAmount = 0f;
    }

    public void SetFill(float t)
    {
        fill.fillAmount = t;
    }

    public void SetFilled()
    {
        fill.fillAmount = 1f;
    }
}
