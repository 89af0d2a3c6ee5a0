/*
 * Runs the defeat screen. It shows the run's time, kills and accuracy, saves resource and
 * statistic data, and offers either a revival through a rewarded ad or a return to the menu or
 * shop. Revival heals the base fully, counts the revival and resumes play through the game state's
 * countdown.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using TMPro;

public class DefeatScreenHandler : EndScreenHandler
{
    [SerializeField] private GameStateHandler gameState;
    [SerializeField] private CanvasEvents canvasEvent;
    [SerializeField] private ElapsedTime elapsedTime;

    [SerializeField] private TextMeshProUGUI timeTakenText;
    [SerializeField] private TextMeshProUGUI mobsKilledText;
    [SerializeField] private TextMeshProUGUI accuracyText;
    [SerializeField] private SceneTransition transition;

    private void Awake()
    {
        // Registers the three stat texts in the inherited list before StartPopupText runs in
        // OnDefeat.
        textList.Add(timeTakenText.gameObject);
        textList.Add(mobsKilledText.gameObject);
        textList.Add(accuracyText.gameObject);
    }


    public void OnDefeat()
    {
        canvasEvent.Enable();

        timeTakenText.text = elapsedTime.GetFormattedElapsedTime();
        mobsKilledText.text = (GameplayStatistics.mobsKilled + GameplayStatistics.bossesKilled).ToString();
        accuracyText.text = GameplayStatistics.GetShotAccuracy().ToString() + "%";

        GameData.resource.Save();
        GameplayStatistics.SaveStatistics(GameData.statistic.data);
        GameData.statistic.Save();

        StartPopupText();
    }

    public void OnWatchAd()
    {
        // Players with the no-ads flag revive without watching an ad.
        if (GameData.profile.data.noAds)
        {
            OnRevive();
            return;
        }

        Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });
    }

    private void HandleAdResult(ShowResult result)
    {
        // A skipped or failed ad leaves the defeat screen open.
        if (result == ShowResult.Finished)
        {
            OnRevive();
        }
    }

    private void OnRevive()
    {
        Base.RecoverHealth(Base.GetTotalHealth());
        GameplayStatistics.revivals++;
        canvasEvent.Disable();
        gameState.OnCountdownUnpause();
    }

    public void OnReturn()
    {
        // A player still on stage 1 who has never gone past stage 1 returns to the menu; everyone
        // else goes to the shop.
        if (GameData.resource.data.stage == 1 &&
            GameData.statistic.data.maxStage == 1)
        {
            transition.LoadMenu();
        }
        else
        {
            transition.LoadShop();
        }
    }
}
