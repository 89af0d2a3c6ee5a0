/*
 * Shows one achievement row: title with the reached level, requirement, icon, ruby reward, and a
 * progress bar that compares a live game statistic with the target for the current level. The
 * owning list calls SetContent and Set before any claim or update, because OnClaim needs the
 * directory, data, result bar and notification bubble they supply. Every refresh path ends in
 * UpdateProgress, which returns whether the claim button is active. The list counts these results
 * to set the notification bubble.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AchievementUI : MonoBehaviour {
    [SerializeField]
    private TextMeshProUGUI achievementTitle;
    [SerializeField]
    private Image achievementIcon;

    [SerializeField]
    private TextMeshProUGUI achievementReqText;
    [SerializeField]
    private TextMeshProUGUI achievementProgText;
    [SerializeField]
    private TextMeshProUGUI rewardText;

    [SerializeField]
    private Slider achievementProg;

    [SerializeField]
    private GameObject claimedGo;
    [SerializeField]
    private Button claimButton;

    private AchievementDirectory directory;
    private AchievementDataManager data;
    private AchievementContent content;

    private ResourceBar reBar;
    private NotificationBubble notif;

    public void Set(ResourceBar reBar, NotificationBubble notif) {
        this.reBar = reBar;
        this.notif = notif;
    }

    /// <summary>
    /// The level is the number of claims already made for this achievement, stored per id in the
    /// shared data. It is 0 until SetContent has supplied the data.
    /// </summary>
    private int GetLevel() {
        if(data != null) {
            return data.data.achievement[(int)content.id];
        }
        return 0;
    }

    /// <summary>
    /// Maps the achievement id to the cumulative statistic it tracks. CAMPAIGN_DAYS reads the
    /// highest stage reached, and ids not listed count as 0.
    /// </summary>
    private int GetCount() {
        switch(content.id) {
            case ACHIEVEMENT.MOBS_KILLED:
                return GameData.statistic.data.mobsKilled;
            case ACHIEVEMENT.BOSSES_KILLED:
                return GameData.statistic.data.bossesKilled;
            case ACHIEVEMENT.CAMPAIGN_DAYS:
                return GameData.statistic.data.maxStage;
            case ACHIEVEMENT.STATS_UPGRADED:
                return GameData.statistic.data.statsUpgraded;
            case ACHIEVEMENT.WEAPONS_DISCOVERED:
                return GameData.weapon.data.GetWeaponsDiscovered();
            case ACHIEVEMENT.HEROES_DISCOVERED:
                return GameData.hero.data.heroList.Count;
            case ACHIEVEMENT.QUESTS_COMPLETED:
                return GameData.statistic.data.questsCompleted;
            case ACHIEVEMENT.GOLD_ACCUMULATED:
                return GameData.resource.data.totalGold;
            case ACHIEVEMENT.ELIXIR_ACCUMULATED:
                return GameData.resource.data.totalElixir;
            case ACHIEVEMENT.REWIND_COUNT:
                return GameData.statistic.data.prestigeCount;
            case ACHIEVEMENT.SHOTS_FIRED:
                return GameData.statistic.data.shotsFired;
            case ACHIEVEMENT.SHOTS_CRIT:
                return GameData.statistic.data.shotsCrit;
            case ACHIEVEMENT.SHOTS_LANDED:
                return GameData.statistic.data.shotsLanded;
            case ACHIEVEMENT.SPELLS_CASTED:
                return GameData.statistic.data.spellsCasted;
        }
        return 0;
    }

    /// <summary>
    /// Passing false shows the claim button again and hides the claimed marker; OnReset relies on
    /// this.
    /// </summary>
    private void SetClaimed(bool claimed = true) {
        claimButton.interactable = !claimed;
        claimButton.gameObject.SetActive(!claimed);

        claimedGo.SetActive(claimed);
    }

    /// <summary>
    /// The reward is looked up at the level before the increment, so the first claim pays
    /// GetReward(0). OnLevelUp then checks the next target. If that target is already met, the
    /// button stays claimable and the notification is kept. Otherwise one notification is removed.
    /// </summary>
    public void OnClaim() {
        int reward = directory.GetReward(GetLevel());
        Shop.AddRuby(reward);
        GameData.resource.Save();

        data.data.achievement[(int)content.id]++;
        data.Save();

        if(!OnLevelUp()) {
            notif.SubtractNotificationCount();
        }
        reBar.PurchaseAnim(claimButton.transform.position, reward);
    }

    /// <summary>
    /// Reopens the button and recomputes from the reset level. Returns whether the row is claimable
    /// at once, so the list can rebuild its notification count.
    /// </summary>
    public bool OnReset() {
        SetClaimed(false);
        return OnLevelUp();
    }

    public bool OnUpdate() {
        return UpdateProgress();
    }

    /// <summary>
    /// Stores the shared references and fills the static text. Returns whether the row is claimable
    /// right away, so the list can count the initial notifications.
    /// </summary>
    public bool SetContent(AchievementDirectory directory, AchievementDataManager data, AchievementContent content) {
        this.directory = directory;
        this.data = data;
        this.content =content;

        achievementReqText.text = content.requirement;
        achievementIcon.sprite = content.icon;
        return OnLevelUp();
    }

    /// <summary>
    /// Rebuilds the text that depends on level. The yellow level suffix is added only above 0, so
    /// level 2 shows "Name 2" and level 0 shows only the name.
    /// </summary>
    private bool OnLevelUp() {
        int level = GetLevel();

        achievementTitle.text = content.name;

        if(level > 0) {
            achievementTitle.text += " <color=yellow>" + level + "</color>";
        }

        rewardText.text = "x" + directory.GetReward(level);

        return UpdateProgress();
    }

    /// <summary>
    /// Progress is count divided by the target for the current level. For example, 50 of 100 gives
    /// 0.5, and the row becomes claimable once the slider reads 1.0 or more.
    /// </summary>
    private bool UpdateProgress() {
        int count = GetCount();
        int level = GetLevel();

        achievementProg.value = (float)count / (float)content.GetCount(level);

        achievementProgText.text = count.ToString() + "/" + content.GetCount(level);

        // Once the claim count reaches NUM_LEVELS, the row stays shown as claimed, whatever the
        // count is.
        if(data.data.achievement[(int)content.id] >= AchievementContent.NUM_LEVELS) {
            SetClaimed(true);
        }
        else {
            claimButton.interactable = achievementProg.value >= 1.0f;
        }

        return claimButton.interactable;
    }

    /// <summary>
    /// Incremental check used for a single changed statistic. The short-circuit skips rows that are
    /// maxed out or already claimable, so it returns true only when a row has just become
    /// claimable. The caller can then add exactly one notification.
    /// </summary>
    public bool OnSingleUpdate() {
        return (data.data.achievement[(int)content.id] < AchievementContent.NUM_LEVELS) && !claimButton.interactable && UpdateProgress();
    }
}
