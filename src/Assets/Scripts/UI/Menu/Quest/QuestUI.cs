/*
 * One daily quest row: icon, title, requirement with its target, ruby reward and progress.
 * Progress is the tracked statistic's current value minus its saved baseline, capped at the
 * target. QuestList calls SetQuest and Set before use. Claiming pays the saved reward, records
 * completion, and calls the list's callback so the all-quests bar refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuestUI : MonoBehaviour {
    /// <summary>
    /// Position of this row's quest in the saved quest array. It is -1 until SetQuest sets it.
    /// </summary>
    private int index = -1;
    private EaseOutBackScale transition;

    private QuestContent content;
    private QuestDataManager data;

    [SerializeField]
    private Image questIcon;
    [SerializeField]
    private TextMeshProUGUI titleText;
    [SerializeField]
    private TextMeshProUGUI reqText;
    [SerializeField]
    private Slider questProg;
    [SerializeField]
    private TextMeshProUGUI progText;
    [SerializeField]
    private TextMeshProUGUI rewardText;
    [SerializeField]
    private GameObject claimedGo;
    [SerializeField]
    private Button claimButton;

    [SerializeField]
    private int claimAnimCount = 10;

    private UnityEngine.Events.UnityAction onCompletion;

    private ResourceBar reBar;

    private NotificationBubble notif;

    private void Awake() {
        // SetQuest plays the entry transition, so an EaseOutBackScale must sit on the same object.
        transition = GetComponent<EaseOutBackScale>();
    }

    public void Set(ResourceBar reBar, NotificationBubble notif) {
        this.reBar = reBar;
        this.notif = notif;
    }

    private void SetClaimed(bool claimed = true) {
        claimButton.interactable = !claimed;
        claimButton.gameObject.SetActive(!claimed);

        claimedGo.SetActive(claimed);
    }

    /// <summary>
    /// Completion is saved before the callback runs, because the list's UpdateProgress counts the
    /// completed flags in the shared data.
    /// </summary>
    public void OnClaim() {
        Shop.AddRuby(GetReward());
        GameData.resource.Save();

        GameData.statistic.data.questsCompleted++;
        GameData.statistic.Save();

        data.data.quest[index].completed = true;
        data.Save();

        if(onCompletion != null) {
            onCompletion();
        }

        SetClaimed(true);
        // The animation amount comes from claimAnimCount, not from the reward value.
        reBar.PurchaseAnim(claimButton.transform.position, claimAnimCount);
        notif.SubtractNotificationCount();
    }

    private int GetReward() {
        return data.data.quest[index].reward;
    }

    private int GetCountOffset() {
        return data.data.quest[index].countOffset;
    }

    /// <summary>
    /// If mobsKilled is now 1250 and the baseline was 1200, progress is 50.
    /// </summary>
    private int GetCount() {
        return QuestList.GetCountOffset(content.id) - GetCountOffset();
    }

    public bool SetQuest(int index, QuestDataManager data, QuestContent content, UnityEngine.Events.UnityAction onCompletion) {
        this.index = index;
        this.data = data;
        this.content = content;
        this.onCompletion = onCompletion;

        questIcon.sprite = content.icon;
        titleText.text = content.title;
        reqText.text = content.reqBef + " <b>" + data.data.quest[index].count + "</b> " + content.reqAft;
        rewardText.text = "x" + GetReward();

        transition.OnLerp();
        SetClaimed(false);
        return UpdateProgress();
    }

    public bool OnUpdate() {
        return UpdateProgress();
    }

    private bool UpdateProgress() {
        int count = data.data.quest[index].count;
        // Capped at the target, so 80 against a target of 50 shows "50/50".
        int current = Mathf.Min(GetCount(), count);
        // A target of 0 counts as full at once, which also avoids dividing by zero.
        if(count > 0) {
            questProg.value = (float)current / (float)count;
        }
        else {
            questProg.value = 1.0f;
        }

        progText.text = current.ToString() + "/" + count.ToString();

        if(data.data.quest[index].completed) {
            SetClaimed(true);
        }
        else {
            claimButton.interactable = questProg.value >= 1.0f;
        }

        return claimButton.interactable;
    }

    /// <summary>
    /// The short-circuit skips completed rows and rows already claimable, so it returns true only
    /// when the row has just become claimable.
    /// </summary>
    public bool OnSingleUpdate() {
        return !data.data.quest[index].completed && !claimButton.interactable && UpdateProgress();
    }
}
