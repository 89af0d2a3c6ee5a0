/*
 * Queues a review popup once the player reaches stage promptDay, unless the "Review" key already
 * exists. Accepting stores 1, and closing stores 0 if nothing was stored, so either answer stops
 * future prompts.
 */
using UnityEngine;

public class ReviewPrompt : MonoBehaviour
{
    [SerializeField] private AutoPopupManager autoPopup;
    [SerializeField] private CanvasEvents reviewCanvas;
    [SerializeField] private int promptDay = 31;

    private void Start()
    {
        if (!PlayerPrefs.HasKey("Review") && GameData.resource.data.stage >= promptDay)
        {
            autoPopup.SetAutoPopup(reviewCanvas, AutoPopupManager.Index.ReviewPrompt);
        }
    }

    public void OnReviewAccept()
    {
        PlayerPrefs.SetInt("Review", 1);
        PlayerPrefs.Save();
    }

    public void OnReviewClose()
    {
        if (!PlayerPrefs.HasKey("Review"))
        {
            PlayerPrefs.SetInt("Review", 0);
            PlayerPrefs.Save();
        }
    }
}
