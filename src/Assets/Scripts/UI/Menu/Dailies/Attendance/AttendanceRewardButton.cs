/*
 * Claim button for the daily attendance reward. It switches label, interactivity and the
 * notification bubble between claimable, with one notification, and claimed, with none.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AttendanceRewardButton : MonoBehaviour {
    [SerializeField]
    private Canvas popupCanvas;
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    private NotificationBubble notif;
    [SerializeField]
    private Button button;

    /// <summary>
    /// Restores the state from the saved dailies flag. Returns whether today's reward is still
    /// claimable, and the manager uses this to unlock the current day's tile.
    /// </summary>
    public bool Load() {
        if(GameData.dailies.data.claimedAttendance) {
            OnClaim();
        }
        else {
            OnDailyReset();
        }
        return button.interactable;
    }

    public void OnDailyReset() {
        text.text = "CLAIM";
        button.interactable = true;
        notif.SetNotificationCount(1);
    }

    public void OnClaim() {
        text.text = "CLAIMED";
        button.interactable = false;
        notif.SetNotificationCount(0);
    }

    public void OnUpdate() { }
}
