/*
 * Displays offline progress computed elsewhere and lets the player claim it, either normally or at
 * double gold. SetIdleProgression fills in the time away, the day count and the gold, then
 * registers the popup with AutoPopupManager rather than opening it. Claiming resets the idle start
 * time, advances the stage without passing the highest stage reached, pays gold, updates the stats
 * tabs and quests, clears the stored amounts and closes the popup. The double claim skips the ad
 * when the profile has no ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using TMPro;

public class IdleProgressPopup : MonoBehaviour
{
    [SerializeField]
    CanvasEvents canvas;
    [SerializeField]
    StatsTab statsTab;
    [SerializeField]
    SpellTab spellTab;
    [SerializeField]
    TextMeshProUGUI timeText;
    [SerializeField]
    TextMeshProUGUI progressText;
    [SerializeField]
    TextMeshProUGUI goldText;
    [SerializeField]
    Transform claimButton;
    [SerializeField]
    Transform claimx2Button;
    [SerializeField]
    QuestList quest;
    [SerializeField]
    ResourceBar goldResourceBar;
    [SerializeField]
    AutoPopupManager autoPopup;

    int idleProgress = 0;
    int idleProgressGold = 0;

    public void SetIdleProgression(int idleProgress, int idleProgressGold)
    {
        System.TimeSpan elapsed = System.DateTime.Now - GameData.statistic.data.idleStartTime;
        // Whole days are folded into hours, so 1 day, 3 hours and 20 minutes shows as "27h 20min".
        timeText.text = (elapsed.Hours + elapsed.Days * 24).ToString() + "h " + elapsed.Minutes.ToString() + "min";

        this.idleProgress = idleProgress;
        progressText.text = idleProgress.ToString() + " Days";

        this.idleProgressGold = idleProgressGold;
        goldText.text = idleProgressGold.ToString();

        // Popup "You are away for X seconds, your progress is now Y, claim X gold!"
        autoPopup.SetAutoPopup(canvas, AutoPopupManager.Index.IdleProgress);
    }
    
    void Claim(float goldMultiplier = 1)
    {
        GameData.statistic.data.idleStartTime = System.DateTime.Now;

        // The stage gain is capped by the room left below the highest stage; progress of 8 at
        // stage 40 of 45 adds 5.
        GameData.statistic.data.idleStages += Mathf.Min(idleProgress, GameData.statistic.data.maxStage - GameData.resource.data.stage);
        GameData.statistic.data.cumulativeStage += Mathf.Min(idleProgress, GameData.statistic.data.maxStage - GameData.resource.data.stage);

        GameData.statistic.Save();
        Shop.AddGold((int)(idleProgressGold * goldMultiplier));
        GameData.resource.data.stage = Mathf.Min(GameData.resource.data.stage + idleProgress, GameData.statistic.data.maxStage);
        GameData.resource.Save();

        statsTab.OnIdleProgression();
        spellTab.OnIdleProgression();
        quest.OnUpdate(QUEST.CAMPAIGN_DAYS);

        idleProgress = 0;
        idleProgressGold = 0;
        canvas.Disable();
    }

    // Called by a button's OnClick event.
    public void OnClaim()
    {
        Claim();
        goldResourceBar.PurchaseAnim(claimButton.position, 20);
    }

    void HandleAdResult(ShowResult result)
    {
        // Gold is doubled only when the ad was watched to the end; skipped or failed ads grant
        // nothing.
        if (result == ShowResult.Finished)
            OnAdComplete();
    }

    IEnumerator DoPurchaseAnim()
    {
        yield return null;
        goldResourceBar.PurchaseAnim(claimx2Button.position, 20);
    }

    void OnAdComplete()
    {
        Claim(2);
        StartCoroutine(DoPurchaseAnim());
    }

    // Called by a button's OnClick event.
    public void OnClaimX2()
    {
        if (GameData.profile.data.noAds)
            OnAdComplete();
        else
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleAdResult });
    }
}
