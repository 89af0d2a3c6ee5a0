/*
 * Shows how many of today's rewarded ruby ads remain, plays one on request and grants rubies when
 * it finishes. The remaining count lives in the shared daily data, so this component reads it,
 * decrements it and saves it on each reward. Players who own ad removal get the reward without a
 * video.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using UnityEngine.Advertisements;

/// <summary>
/// Each reward runs in this order: spend one daily ad, save, add rubies, save, refresh the UI, then
/// play the gain animation.
/// </summary>
public class RubyAd : MonoBehaviour
{
    /// <summary>
    /// Rubies granted for each completed ad.
    /// </summary>
    [SerializeField] private int rubies = 10;
    /// <summary>
    /// Number of icons the resource bar animates per reward.
    /// </summary>
    [SerializeField] private int purchaseAnimCount = 5;

    [SerializeField] private ResourceBar reBar;

    [SerializeField] private TextMeshProUGUI descText;
    [SerializeField] private Button adButton;

    [SerializeField] private Canvas popupCanvas;
    [SerializeField] private Canvas tabCanvas;

    private void Start()
    {
        UpdateRubyAd();
    }

    public void OnDailyReset() => UpdateRubyAd();

    public void UpdateRubyAd()
    {
        string colorStart = "<color=white>";
        // With ads left the text reads like "2/N Available". Otherwise it shows only the
        // whole-hours part of the time until reset, so 2h45m shows "2h" and anything under an hour
        // shows "0h".
        if (GameData.dailies.data.rubyAds > 0)
            descText.text = colorStart + GameData.dailies.data.rubyAds.ToString() + '/' + DailiesData.numRubyAds.ToString() + "</color> Available";
        else
            descText.text = "Available in " + colorStart + GameData.dailies.data.GetTimeTillNextReset().Hours.ToString() + "h</color>";
        // The button is enabled exactly when the count that chose the text above is positive, so
        // both always agree.
        adButton.interactable = GameData.dailies.data.rubyAds > 0;
    }

    public void PlayAd()
    {
        // The count is checked again here because it may have reached zero since the UI was drawn.
        // In that case only the UI is refreshed.
        if (GameData.dailies.data.rubyAds > 0)
        {
            // Ad-free players are rewarded at once, without showing a video.
            if (GameData.profile.data.noAds)
            {
                this.OnAdComplete();
            }
            else
            {
                Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleAdResult });
            }
        }
        else
        {
            UpdateRubyAd();
        }
    }

    /// <summary>
    /// Only a fully watched ad grants the reward. Skipped, failed and any other results do nothing.
    /// </summary>
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            default:
            case ShowResult.Failed:
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                this.OnAdComplete();
                break;
        }
    }

    private IEnumerator DoPurchaseAnim()
    {
        // Waits one frame before starting the animation, after the text and button have been
        // refreshed.
        yield return null;

        reBar.PurchaseAnim(transform.position, purchaseAnimCount);
    }

    private void OnAdComplete()
    {
        GameData.dailies.data.rubyAds--;
        GameData.dailies.Save();

        Shop.AddRuby(rubies);
        GameData.resource.Save();

        UpdateRubyAd();
        StartCoroutine(DoPurchaseAnim());
    }
}
