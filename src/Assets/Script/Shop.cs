/*
 * Drives the main tab bar. At start it shows only unlocked tabs, loads and closes each one, queues
 * unlock animations, and opens the default tab. SwitchTab opens the new tab, slides it in and the
 * old one out in a direction set by tab order, swaps the matching resource bar and updates the
 * header. The static helpers route resource changes through GameData and notify achievements or
 * quests, using the lists that Awake stores in static fields.
 */
using System;
using UnityEngine;
using TMPro;
public class Shop : MonoBehaviour
{
    public enum Tab
    {
        PLAYER,
        SPELL,
        WEAPON,
        HELPER,
        TREE,
        /// <summary>
        /// MAX_TAB gives the tab count, and as a current tab it means that no tab is open.
        /// </summary>
        MAX_TAB
    };
    [SerializeField] private Tab defaultTab;
    [SerializeField] private TextMeshProUGUI headerText;
    [SerializeField] private FadeScript headerLerp;
    [SerializeField] private EaseOutBackPosition headerLerp2;
    [SerializeField] private AchievementList achievementList;
    [SerializeField] private QuestList questList;
    /// <summary>
    /// Starting at MAX_TAB means the first SwitchTab has no old tab to hide, slide or play a sound
    /// for.
    /// </summary>
    private Tab currentTab = Tab.MAX_TAB;
    /// <summary>
    /// Indexed by Tab, like contents and tabs, so each array needs MAX_TAB entries in Tab order.
    /// </summary>
    [SerializeField] private ResourceBar[] resourceBar = new ResourceBar[(int)Tab.MAX_TAB];
    public ShopTab[] contents;
    public ShopTabButton[] tabs;
    public Sprite tabOriginalSprite;
    public Sprite tabPressedSprite;
    [SerializeField] private Vector3 transitionPosition;
    [SerializeField] private Vector3 transitionDelta = new Vector3(0f, 750f, 0f);
    [SerializeField] private AudioSourceClipArray changeTabAudio;
    [SerializeField] private UnlockableButtonList unlockableButtons;
    [SerializeField] private UnlockAnimQueue unlockAnim;
    [SerializeField] private DailiesManager dailiesManager;
    [SerializeField] private NotificationScheduler notifications;
    [SerializeField] private TabLockManager tabLock;
    private static AchievementList achievement;
    private static QuestList quest;
    private void Awake()
    {
        // Seeds Unity's random generator from the clock's tick count, truncated to an int.
        UnityEngine.Random.InitState((int)DateTime.Now.Ticks);
        // The static helpers reach the scene's lists through these fields, which stay null until
        // Awake runs.
        achievement = achievementList;
        quest = questList;
        dailiesManager.Load();
    }
    private void Start()
    {
        SocialDirectory.UpdateCampaignDaysScore(GameData.statistic.data.maxStage);
        SocialDirectory.UpdateCumulativeDaysScore(GameData.statistic.data.cumulativeStage);
        for (int i = 0; i < (int)Tab.MAX_TAB; ++i)
        {
            tabs[i].interactable = true;
            // Every resource bar starts hidden, and SwitchTab shows only the current tab's bar.
            resourceBar[i].gameObject.SetActive(false);

            if (contents[i].IsUnlocked())
            {
                contents[i].gameObject.SetActive(true);
                tabs[i].gameObject.SetActive(true);

                // Each unlocked tab is loaded and then closed, so only the tab that SwitchTab
                // opens below has its canvas enabled.
                contents[i].LoadTab();
                contents[i].OnCloseTab();

                // A tab that is open by day but has no saved tabUnlocked flag yet gets its reveal
                // animation queued.
                if (contents[i].CanBeUnlocked())
                {
                    unlockAnim.QueueTabAnim(tabs[i]);
                }
            }
            else
            {
                contents[i].gameObject.SetActive(false);
                tabs[i].gameObject.SetActive(false);
            }
        }
        SwitchTab(defaultTab);
        tabLock.UpdateLocks();

        unlockableButtons.Load();
        notifications.ScheduleNotifications();
        // The queued animations start only after all tabs, locks and buttons are set up.
        unlockAnim.BeginAnim();
    }
    public bool IsTab(Tab tab)
    {
        return currentTab == tab;
    }
    public void SwitchTab(Tab tabToSwitch)
    {
        if (IsTab(tabToSwitch))
        {
            return;
        }
        else if (tabToSwitch != Tab.MAX_TAB)
        {
            tabs[(int)tabToSwitch].interactable = false;
            contents[(int)tabToSwitch].OnOpenTab();
            if (currentTab != Tab.MAX_TAB)
            {
                tabs[(int)currentTab].interactable = true;
                resourceBar[(int)currentTab].gameObject.SetActive(false);
                // Moving to a lower tab index brings the new tab in from transitionPosition +
                // transitionDelta and sends the old one toward transitionPosition -
                // transitionDelta, closing it at the end. Going from TREE to PLAYER, the new tab
                // starts 750 units above. Moving to a higher index mirrors both directions.
                if ((int)currentTab > (int)tabToSwitch)
                {
                    contents[(int)tabToSwitch].DoTransition(transitionPosition + transitionDelta, transitionPosition);
                    contents[(int)currentTab].DoTransition(transitionPosition, transitionPosition - transitionDelta, true);
                }
                else
                {
                    contents[(int)tabToSwitch].DoTransition(transitionPosition - transitionDelta, transitionPosition);
                    contents[(int)currentTab].DoTransition(transitionPosition, transitionPosition + transitionDelta, true);
                }
                changeTabAudio.Play(0);
            }
            resourceBar[(int)tabToSwitch].gameObject.SetActive(true);
            currentTab = tabToSwitch;
            headerLerp.OnLerp();
            headerLerp2.OnLerp();
        }
        // Passing MAX_TAB skips straight here and only rewrites the header for the tab that is
        // already current.
        headerText.text = GetString(currentTab);
    }
    public static string GetString(Tab tab)
    {
        switch (tab)
        {
            case Tab.PLAYER:
                return "STATS";
            case Tab.SPELL:
                return "SPELLS";
            case Tab.TREE:
                return "SKILLS";
            case Tab.WEAPON:
                return "WEAPONS";
            case Tab.HELPER:
                return "HEROES";
        }
        // MAX_TAB or any value not listed gives an empty header.
        return string.Empty;
    }
    public void RefreshTab()
    {
        // A tab must be open, because with currentTab at MAX_TAB the index falls past the end of
        // contents.
        contents[(int)currentTab].OnOpenTab();
    }
    public void OnPlayerTab()
    {
        SwitchTab(Tab.PLAYER);
    }
    public void OnSpellTab()
    {
        SwitchTab(Tab.SPELL);
    }
    public void OnWeaponTab()
    {
        SwitchTab(Tab.WEAPON);
    }
    public void OnHelperTab()
    {
        SwitchTab(Tab.HELPER);
    }
    public void OnTreeTab()
    {
        SwitchTab(Tab.TREE);
    }
    public static void AddGold(int gold)
    {
        GameData.resource.data.AddGold(gold);
        // The achievement is notified with no amount, after the total has already changed.
        achievement.OnUpdate(ACHIEVEMENT.GOLD_ACCUMULATED);
    }
    public static void SpendGold(int gold)
    {
        GameData.resource.data.SpendGold(gold);
        // Spending gold advances the gold-spending quest. The other spend methods notify nothing.
        quest.OnUpdate(QUEST.SPEND_GOLD);
    }
    public static void AddCrate(int crate)
    {
        GameData.resource.data.AddCrate(crate);
    }
    public static void OpenCrate(int crate)
    {
        GameData.resource.data.OpenCrate(crate);
    }
    public static void AddTicket(int ticket)
    {
        GameData.resource.data.AddTicket(ticket);
    }
    public static void SpendTicket(int ticket)
    {
        GameData.resource.data.SpendTicket(ticket);
    }
    public static void AddElixir(int elixir)
    {
        GameData.resource.data.AddElixir(elixir);
        achievement.OnUpdate(ACHIEVEMENT.ELIXIR_ACCUMULATED);
    }
    public static void SpendElixir(int elixir)
    {
        GameData.resource.data.SpendElixir(elixir);
    }
    public static void AddRuby(int ruby)
    {
        GameData.resource.data.AddRuby(ruby);
    }
    public static void SpendRuby(int ruby)
    {
        GameData.resource.data.SpendRuby(ruby);
    }
    /// <summary>
    /// This method only adds. Resources not listed are ignored, and only gold and elixir notify
    /// achievements.
    /// </summary>
    public static void AddResource(Resource resource, int add)
    {
        switch (resource)
        {
            case Resource.GOLD:
                AddGold(add);
                break;
            case Resource.ELIXIR:
                AddElixir(add);
                break;
            case Resource.CRATE:
                AddCrate(add);
                break;
            case Resource.TICKET:
                AddTicket(add);
                break;
            case Resource.RUBY:
                AddRuby(add);
                break;
        }
    }
}
