/*
 * Static helpers that post integer scores to two leaderboards through Unity's Social API and open
 * the Google Play Games leaderboard UI, either for all leaderboards or for one by id.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SocialDirectory : MonoBehaviour
{
    private const string CumulativeDayLeaderboardId = "YOUR_CUMULATIVE_DAY_LEADERBOARD_ID";
    private const string CampaignDayLeaderboardId = "YOUR_CAMPAIGN_DAY_LEADERBOARD_ID";

    public static void ShowLeaderboard()
    {
        // With no id given, this opens the list of every leaderboard.
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    public static void UpdateCumulativeDaysScore(int score)
    {
        // The completion callback discards the success flag, so a failed report has no effect
        // here.
        Social.ReportScore(score, CumulativeDayLeaderboardId, (bool success) => { });
    }

    public static void ShowCumulativeDaysLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(CumulativeDayLeaderboardId);
    }

    public static void UpdateCampaignDaysScore(int score)
    {
        Social.ReportScore(score, CampaignDayLeaderboardId, (bool success) => { });
    }

    public static void ShowCampaignDaysLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(CampaignDayLeaderboardId);
    }
}
