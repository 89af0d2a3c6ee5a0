/*
 * Opens a leaderboard when signed in, picking the general one after any prestige and the
 * campaign-days one before. When offline it asks to connect. Confirming signs in, pushes the
 * current campaign and cumulative day scores, then shows the board.
 */
using UnityEngine;
using UnityEngine.Events;

public class LeaderboardUI : MonoBehaviour
{
    [SerializeField]
    private ConfirmationPopup confirmationPopup;

    private void OnShowLeaderboard()
    {
        if (GameData.statistic.data.prestigeCount > 0)
        {
            SocialDirectory.ShowLeaderboard();
            return;
        }
        SocialDirectory.ShowCampaignDaysLeaderboard();
    }

    public void ShowLeaderboard()
    {
        if (PlayGameService.IsOnline())
        {
            OnShowLeaderboard();
            return;
        }
        confirmationPopup.SetConfirmationPopup(
            "Disconnected",
            "<b>Connect to <color=#99ff99>Google Play Game Services</color> to view your rankings?</b>",
            Reconnect
        );
    }

    private void OnReconnect()
    {
        SocialDirectory.UpdateCampaignDaysScore(GameData.resource.data.stage);
        SocialDirectory.UpdateCumulativeDaysScore(GameData.statistic.data.cumulativeStage);
        OnShowLeaderboard();
    }

    private void Reconnect()
    {
        // OnReconnect runs after sign-in even if it fails, since SignIn calls back either way.
        PlayGameService.SignIn(OnReconnect);
    }
}
