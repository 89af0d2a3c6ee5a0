/*
 * Shows a lock label for a given day: a positive day shows "DAY n" and the lock icon, while zero
 * or less shows neither. A permanent lock stops the hitbox from catching raycasts and sets the
 * fade state.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;

public class LockVisual : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI dayText;

    [SerializeField]
    private Image lockImage;

    [SerializeField]
    private Image hitboxImage;

    [SerializeField]
    private FadeScript fadeScript;

    public void SetDays(int day, bool permanent)
    {
        dayText.text = day > 0 ? "DAY " + day : "";
        lockImage.enabled = day > 0;
        hitboxImage.raycastTarget = !permanent;
        fadeScript.SetFadeIn(permanent);
        fadeScript.SetLerpEnd();
    }
}
