/*
 * On victory, fills in the stat texts and generates and claims the bonuses. It then advances the
 * stage, saves statistics and runs the stat popup, which chains into the bonus popup when it ends.
 * Rewards are doubled, after a finished rewarded ad or straight away for no-ads profiles, by
 * claiming the same bonus amounts a second time. The auto-continue path skips the UI, saves the
 * same way, then refills base health and mana.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class VictoryScreenHandler : EndScreenHandler
{
    [SerializeField]
    private CanvasEvents canvasEvent;
    [SerializeField]
    private ElapsedTime elapsedTime;
    [SerializeField]
    private TextMeshProUGUI timeTakenText;
    [SerializeField]
    private TextMeshProUGUI lifeText;
    [SerializeField]
    private TextMeshProUGUI mobsKilledText;
    [SerializeField]
    private TextMeshProUGUI accuracyText;
    [SerializeField]
    private VictoryBonus bonus;
    [SerializeField]
    private Button returnButton;
    [SerializeField]
    private Button x2Button;
    [SerializeField]
    private GoldManager gm;

    [SerializeField]
    private GameObject coinSplash;

    private void Awake()
    {
        // The order added here is the order of the stat popup.
        textList.Add(timeTakenText.gameObject);
        textList.Add(lifeText.gameObject);
        textList.Add(mobsKilledText.gameObject);
        textList.Add(accuracyText.gameObject);
    }

    protected override void OnPopupEnd()
    {
        // The bonus texts pop up only after the stat texts finish.
        bonus.StartPopupText();
    }

    public bool CanContinue()
    {
        return false;
    }

    public void OnWatchAd()
    {
        if (GameData.profile.data.noAds)
            OnX2Bonuses();
        else if (Advertisement.IsReady())
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });
    }

    private void HandleAdResult(ShowResult result)
    {
        // Skipped or failed ads give no doubling.
        if (result == ShowResult.Finished)
        {
            OnX2Bonuses();
        }
    }

    private void OnX2Bonuses()
    {
        coinSplash.SetActive(true);
        x2Button.gameObject.SetActive(false);
        // Re-centres the return button horizontally now that the x2 button is hidden.
        returnButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, returnButton.GetComponent<RectTransform>().anchoredPosition.y);

        bonus.OnX2Bonuses();
        // Claims the unchanged amounts a second time, which doubles the total reward.
        bonus.ClaimBonuses();
        GameData.resource.Save();
    }

    public void OnContinue()
    {
        Base.RecoverHealth(Base.GetTotalHealth());
        Base.RecoverMana(Base.GetTotalMana());
        elapsedTime.ResetElapsedTime();
        gm.UpdateGoldText();
    }

    private void SaveBonuses()
    {
        bonus.ClaimBonuses();
        // The stage advances after the claim, so GenerateBonuses saw the earlier stage number.
        GameData.resource.data.stage++;
        GameData.resource.Save();
    }

    private void SaveStatistics()
    {
        GameplayStatistics.SaveStatistics(GameData.statistic.data);
        // Runs after SaveBonuses, so maxStage is compared against the stage that was just
        // incremented.
        if (GameData.statistic.data.maxStage < GameData.resource.data.stage)
            GameData.statistic.data.maxStage = GameData.resource.data.stage;

        GameData.statistic.data.cumulativeStage++;
        GameData.statistic.Save();
    }

    public void OnVictory()
    {
        canvasEvent.Enable();
        timeTakenText.text = elapsedTime.GetFormattedElapsedTime();
        mobsKilledText.text = (GameplayStatistics.mobsKilled + GameplayStatistics.bossesKilled).ToString();
        accuracyText.text = GameplayStatistics.GetShotAccuracy().ToString() + "%";
        // Rounds half up; for example, 0.456 becomes 45.6 + 0.5 = 46.1, which truncates to 46.
        int lifePercentage = (int)(Base.GetHealthPercentage() * 100 + 0.5f);
        lifeText.text = lifePercentage + "%";

        // All bonus texts are hidden before StartPopupText re-enables the nonzero ones.
        bonus.OnVictory();
        bonus.GenerateBonuses();
        SaveBonuses();
        SaveStatistics();

        StartPopupText();
    }

    public void OnVictoryAutoContinue()
    {
        bonus.GenerateBonuses();
        SaveBonuses();
        SaveStatistics();
        // Refills base health and mana to their totals and restarts the elapsed timer.
        OnContinue();
    }
}
