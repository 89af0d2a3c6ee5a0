/*
 * Runs the daily quest panel: a fixed set of QuestUI rows, each bound to a distinct quest type
 * drawn at random, plus one all-quests reward that can be claimed once every quest is completed.
 * Progress is a statistic's growth since the quest was generated, so OnDailyReset stores each
 * tracked statistic as a baseline. Awake loads the saved data before Load, which rebuilds rows
 * from saved quests or generates new ones. questMap finds the row for a quest type, so updates to
 * a single statistic reach the right row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuestList : MonoBehaviour {
    [SerializeField]
    private Canvas popupCanvas;
    [SerializeField]
    private TextMeshProUGUI timerText;
    [SerializeField]
    private Slider questProg;
    [SerializeField]
    private TextMeshProUGUI progText;
    [SerializeField]
    private GameObject claimedGo;
    [SerializeField]
    private Button claimButton;
    [SerializeField]
    private TextMeshProUGUI rewardText;

    [SerializeField]
    private QuestDirectory directory;
    [SerializeField]
    private ResourceDirectory formula;

    [SerializeField]
    private int questCompleteReward = 5;
    [SerializeField]
    private int allQuestCompleteReward = 15;

    [SerializeField]
    private ResourceBar rubyReBar;

    [SerializeField]
    private NotificationBubble notif;

    /// <summary>
    /// Number of quest types and the range drawn from in OnDailyReset. Every row needs a distinct
    /// type, so there must not be more rows than this.
    /// </summary>
    private const int QUEST_TYPE_COUNT = 8;
    private const int NEW_QUEST_NOTIFICATIONS = 3;

    private QuestDataManager data = new QuestDataManager();
    [SerializeField]
    private List<QuestUI> quest = new List<QuestUI>(QuestData.MAX_QUESTS);
    /// <summary>
    /// Row for each quest type, indexed by type. Types not in today's set stay null.
    /// </summary>
    private QuestUI[] questMap = new QuestUI[QUEST_TYPE_COUNT];

    private void Awake() {
        data.Load();
    }

    /// <summary>
    /// If today's quests already exist, the rows are rebound to the saved quests. Otherwise a new
    /// set is generated through OnDailyReset.
    /// </summary>
    public void Load() {
        rewardText.text = "x" + allQuestCompleteReward;

        if(GameData.dailies.data.generatedQuests) {
            // Cleared before rebinding, so no entry from an earlier binding remains.
            for(int i = 0; i < QUEST_TYPE_COUNT; i++) {
                questMap[i] = null;
            }

            int numNotif = 0;
            for(int i = 0; i < quest.Count; i++) {
                int id = (int)data.data.quest[i].id;

                if(quest[i].SetQuest(i, data, directory.Get(id), new UnityEngine.Events.UnityAction(UpdateProgress))) {
                    numNotif++;
                }
                quest[i].Set(rubyReBar, notif);

                questMap[id] = quest[i];
            }

            // Until the panel has been viewed, the bubble shows the new-quest count instead of the
            // number of claimable rows. OnUpdate sets the viewed flag.
            if(data.data.viewed) {
                notif.SetNotificationCount(numNotif);
            }
            else {
                // first time entering, should be 3 exclamation
                notif.SetNotificationCount(NEW_QUEST_NOTIFICATIONS);
            }
            // Reopens the all-quests button, then lets UpdateProgress restore it from saved data,
            // including showing it as claimed if it was already collected.
            SetClaimed(false);
            UpdateProgress();
        }
        else {
            OnDailyReset();
        }
    }

    public bool IsUnlocked() {
        return data.data.unlocked;
    }

    public void SetUnlocked() {
        if(!data.data.unlocked) {
            data.data.unlocked = true;
            data.Save();
        }
    }

    /// <summary>
    /// Called when one statistic changes. Types outside today's set map to null and are ignored.
    /// One notification is added only when that row has just become claimable.
    /// </summary>
    public void OnUpdate(QUEST id) {
        QuestUI questUI = questMap[(int)id];
        if(questUI && questUI.OnSingleUpdate()) {
            notif.AddNotificationCount();
        }
    }

    /// <summary>
    /// Full refresh: recounts the claimable rows, marks the panel as viewed so Load stops showing
    /// the new-quest count, and refreshes the countdown.
    /// </summary>
    public void OnUpdate() {
        int numNotif = 0;
        foreach(QuestUI questUI in quest) {
            if(questUI.OnUpdate()) {
                numNotif++;
            }
        }
        notif.SetNotificationCount(numNotif);

        if(!data.data.viewed) {
            data.data.viewed = true;
            data.Save();
        }

        // The timer text changes only while the reset time is still ahead. For example, 5 hours 30
        // minutes left reads "5h 30min".
        if(GameData.dailies.data.nextReset > System.DateTime.Now) {
            System.TimeSpan timeLeft = GameData.dailies.data.GetTimeTillNextReset();


            timerText.text = timeLeft.Hours + "h " + timeLeft.Minutes + "min";
        }
    }

    /// <summary>
    /// Every quest type uses the same rule: the target comes from the content's count curve at the
    /// current stage, truncated to an int.
    /// </summary>
    private static int GetCount(QuestContent content) {
        switch(content.id) {
            default:
                return (int)content.count.GetY(GameData.resource.data.stage);
        }
    }

    /// <summary>
    /// Returns the current cumulative value of the statistic each quest type tracks. It is read
    /// once at generation as the baseline, and again by QuestUI to measure progress. Types not
    /// listed return 0.
    /// </summary>
    public static int GetCountOffset(QUEST id) {
        switch(id) {
            case QUEST.CAMPAIGN_DAYS:
                return GameData.statistic.data.cumulativeStage;
            case QUEST.KILL_MOBS:
                return GameData.statistic.data.mobsKilled;
            case QUEST.KILL_BOSSES:
                return GameData.statistic.data.bossesKilled;
            case QUEST.UPGRADE_STATS:
                return GameData.statistic.data.statsUpgraded;
            case QUEST.OPEN_CRATES:
                return GameData.resource.data.crateOpened;
            case QUEST.SPEND_GOLD:
                return GameData.resource.data.goldSpent;
            case QUEST.DEAL_DAMAGE:
                return GameData.statistic.data.damageDealt;
            case QUEST.CAST_SPELLS:
                return GameData.statistic.data.spellsCasted;
        }
        return 0;
    }

    public void ResetQuestsData() {
        data.Reset();
        data.Save();
    }

    /// <summary>
    /// Builds a new daily set. The unlocked flag is read first and written back after data.Reset,
    /// so a new day does not lock the panel.
    /// </summary>
    public void OnDailyReset() {
        bool unlocked = data.data.unlocked;

        data.Reset();
        data.data.unlocked = unlocked;

        for(int i = 0; i < QUEST_TYPE_COUNT; i++) {
            questMap[i] = null;
        }

        List<int> usedIDs = new List<int>();
        int id = 0;
        for(int i = 0; i < quest.Count; i++) {
            // Draws again until it gets a type not yet used, so every row gets a distinct type.
            do {
                id = Random.Range(0, QUEST_TYPE_COUNT);
            }
            while(usedIDs.Contains(id));

            usedIDs.Add(id);

            data.data.quest[i].id = (QUEST)id;
            // Stores the statistic's current value as the baseline, so every new quest starts at 0
            // progress.
            data.data.quest[i].countOffset = GetCountOffset((QUEST)id);
            // The target is fixed at generation from the stage at that moment. Later stage changes
            // do not move it.
            data.data.quest[i].count = GetCount(directory.Get(id));
            data.data.quest[i].reward = questCompleteReward;

            quest[i].SetQuest(i, data, directory.Get(id), new UnityEngine.Events.UnityAction(UpdateProgress));
            quest[i].Set(rubyReBar, notif);

            questMap[id] = quest[i];
        }

        // New quests always show NEW_QUEST_NOTIFICATIONS, whatever their claimable state.
        notif.SetNotificationCount(NEW_QUEST_NOTIFICATIONS);


        data.Save();

        SetClaimed(false);
        UpdateProgress();

        // Set last, after the quests are saved, so the next Load rebuilds from the saved quests
        // instead of generating again.
        GameData.dailies.data.generatedQuests = true;
        GameData.dailies.Save();
    }

    private void SetClaimed(bool claimed = true) {
        claimButton.interactable = !claimed;
        claimButton.gameObject.SetActive(!claimed);

        claimedGo.SetActive(claimed);
    }

    /// <summary>
    /// Pays the all-quests reward. Saving completed makes UpdateProgress keep the button in its
    /// claimed state, so the reward cannot be claimed twice.
    /// </summary>
    public void OnClaim() {
        Shop.AddRuby(allQuestCompleteReward);
        GameData.resource.Save();

        data.data.completed = true;
        data.Save();

        SetClaimed(true);
        rubyReBar.PurchaseAnim(claimButton.transform.position, allQuestCompleteReward);
        notif.SubtractNotificationCount();
    }

    /// <summary>
    /// Also passed to each row as its completion callback. It counts completed quests over
    /// MAX_QUESTS, so 2 of 3 gives about 0.67. The button becomes claimable only when every quest
    /// is completed and the reward is not yet collected.
    /// </summary>
    private void UpdateProgress() {
        int completed = 0;
        foreach(var q in data.data.quest) {
            if(q.completed) {
                completed++;
            }
        }

        questProg.value = (float)completed / (float)QuestData.MAX_QUESTS;

        progText.text = completed.ToString() + "/" + QuestData.MAX_QUESTS;

        if(data.data.completed) {
            SetClaimed(true);
        }
        else {
            claimButton.interactable = questProg.value >= 1;
        }

        // This adds to whatever count the caller has already set.
        if(claimButton.interactable) {
            notif.AddNotificationCount();
        }
    }
}
