/*
 * Opens the shop scene with prepared saved data and checks how progress is saved, reset and
 * advanced. Open builds the shop from what GameData holds, optionally at a given day and after a
 * prepare step, and Menu fetches components that the shop's wire shares. Most flows go through a
 * confirmation popup, a claim button or an ad result that the test sets, and the test then reads
 * the saved fields in GameData directly. Restarting, regaining focus and quitting are driven
 * through StandIn.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// P1, P3-P12: saved progress, wiping, headstart, the daily reset, attendance, quests, achievements,
// unlocks by day, idle progress, prestige and battle statistics.
public class ProgressionTests : ShopGame
{
    T Menu<T>() where T : Component => shop.wire.Shared<T>();

    [Fact]
    public void QuestsAndAchievementsSurviveARestartAndACorruptSaveIsLoggedAndReset()
    {
        Open();
        var quests = Field<QuestDataManager>(Menu<QuestList>(), "data").data.quest.Select(q => q.id).ToArray();
        GameData.SaveData();
        // Clears the scene; the second Open then rebuilds the shop from the saved files.
        StandIn.Clear();

        Open();
        Assert.Equal(quests, Field<QuestDataManager>(Menu<QuestList>(), "data").data.quest.Select(q => q.id).ToArray());
        // The achievements file lies in this test's own save folder.
        Assert.True(File.Exists(Path.Combine(folder, "achievements.dat")));

        File.WriteAllText(Path.Combine(folder, "resource.dat"), "not a save");
        // Gold is set to 5 first, so a 0 after the failed load shows the load replaced the data
        // rather than leaving it.
        GameData.resource.data.gold = 5;
        GameData.resource.Load();
        Assert.Contains(Debug.messages, m => m.StartsWith("Failed to load Resources"));
        Assert.Equal(0, GameData.resource.data.gold);
    }

    [Fact]
    public void WipingDataAfterConfirmationResetsEverythingAndReturnsToTheMenu()
    {
        Open(prepare: () => { GameData.resource.data.gold = 500; GameData.stat.data.statLevel[0] = 4; });
        PlayerPrefs.SetInt("Audio", 0);
        var wipe = shop.wire.Fill(StandIn.Build("Wipe", typeof(WipeDataManager)).GetComponent<WipeDataManager>());
        wipe.gameObject.SetActive(true);
        wipe.OnWipeData();
        // Before confirmation nothing is wiped.
        Assert.Equal(500, GameData.resource.data.gold);
        Field<ConfirmationPopup>(wipe, "confirmationPopup").OnConfirmation();
        StandIn.Step(0.1f);

        Assert.Equal(0, GameData.resource.data.gold);
        Assert.Equal(0, GameData.stat.data.statLevel[0]);
        // The wipe also clears PlayerPrefs keys such as the audio setting.
        Assert.False(PlayerPrefs.HasKey("Audio"));
        Assert.Equal("MainMenu", SceneManager.loaded.Last());
        GameData.LoadData();
        // Reloading the wiped save starts again at day 1.
        Assert.Equal(1, GameData.resource.data.stage);
    }

    [Fact]
    public void AHeadstartGivesTheDaysGoldAndCratesAndSkippingDaysAdvancesThem()
    {
        Open(1);
        var headstart = Menu<HeadstartManager>();
        Field<UnityEngine.UI.Slider>(headstart, "stageSlider").value = 11;
        headstart.OnHeadstart();
        Assert.Equal(11, GameData.resource.data.stage);
        Assert.Equal(11, GameData.statistic.data.maxStage);
        // A headstart to day 11 pays the gold of days 1 to 10, from Enumerable.Range(1, 10), and
        // gives 2 crates.
        Assert.Equal(Enumerable.Range(1, 10).Sum(headstart.GetStageGold), GameData.resource.data.gold);
        Assert.Equal(2, GameData.resource.data.crate);

        Field<UnityEngine.UI.Slider>(headstart, "stageSlider").value = 2;
        headstart.SkipStage();
        // Skipping 2 days from 11 moves both the day and its maximum to 13.
        Assert.Equal(13, GameData.resource.data.stage);
        Assert.Equal(13, GameData.statistic.data.maxStage);
    }

    [Fact]
    public void TheDailyResetAtEightRenewsTheFreeSummonQuestsAttendanceAndRubyAds()
    {
        // The next reset is the first 8:00 strictly after the given time: at 7:59 it is 8:00 the
        // same day, and at 8:00 exactly it is 8:00 the next day.
        Assert.Equal(new DateTime(2026, 1, 2, 8, 0, 0), DailiesData.GetNextTime(new DateTime(2026, 1, 2, 7, 59, 0)));
        Assert.Equal(new DateTime(2026, 1, 3, 8, 0, 0), DailiesData.GetNextTime(new DateTime(2026, 1, 2, 8, 0, 0)));
        Open(prepare: () =>
        {
            var d = GameData.dailies.data;
            // With the reset an hour away, the flags set here survive Open.
            d.nextReset = DateTime.Now.AddHours(1);
            d.freeSummoned = d.claimedAttendance = true;
            d.rubyAds = 0;
        });
        Assert.True(GameData.dailies.data.freeSummoned);
        // The reset is moved a second into the past, and 1.5 s of frames lets the game notice it
        // and run it.
        GameData.dailies.data.nextReset = DateTime.Now.AddSeconds(-1);
        StandIn.Run(1.5f, 0.1f);

        var data = GameData.dailies.data;
        Assert.False(data.freeSummoned);
        Assert.False(data.claimedAttendance);
        // Ruby ads are refilled from 0 to numRubyAds.
        Assert.Equal(DailiesData.numRubyAds, data.rubyAds);
        Assert.True(data.generatedQuests);
        Assert.True(data.nextReset > DateTime.Now);
        // The attendance button is open again for the new day.
        Assert.True(Field<UnityEngine.UI.Button>(Field<AttendanceRewardButton>(Menu<AttendanceRewardManager>(), "button"), "button").interactable);
    }

    [Fact]
    public void TheAttendanceCalendarGivesEachDaysRewardOnceADay()
    {
        Open();
        var attendance = Menu<AttendanceRewardManager>();
        var button = Field<UnityEngine.UI.Button>(Field<AttendanceRewardButton>(attendance, "button"), "button");
        Assert.True(button.interactable);
        attendance.OnClaimAttendance();
        Assert.False(button.interactable);
        Assert.True(GameData.resource.data.gold > 0);
        // The first claim pays gold and starts the streak at 1.
        Assert.Equal(1, GameData.dailies.data.attendanceStreak);
        // keys pressed in play neither give the day's claim again nor wipe the streak
        StandIn.PressKey(KeyCode.V);
        StandIn.PressKey(KeyCode.P);
        StandIn.Step(0.05f);
        Assert.False(button.interactable);
        Assert.Equal(1, GameData.dailies.data.attendanceStreak);

        // The disabled button does not stop direct calls to OnClaimAttendance, so each call pays
        // the next day's reward: a crate, a ticket, a rare weapon, 20 rubies, elixir, then an epic
        // hero.
        attendance.OnClaimAttendance();
        Assert.Equal(1, GameData.resource.data.crate);
        attendance.OnClaimAttendance();
        Assert.Equal(1, GameData.resource.data.ticket);
        attendance.OnClaimAttendance();
        // Index 1 holds the new weapon, after the weapon already at 0.
        Assert.Equal(RARITY.Rare, GameDirectory.weapon.Get(GameData.weapon.data.weaponList[1].id).rarity);
        attendance.OnClaimAttendance();
        Assert.Equal(20, GameData.resource.data.ruby);
        attendance.OnClaimAttendance();
        Assert.True(GameData.resource.data.elixir > 0);
        attendance.OnClaimAttendance();
        // Single fails unless exactly one hero is owned, the one just given.
        Assert.Equal(RARITY.Epic, GameDirectory.hero.Get(GameData.hero.data.heroList.Keys.Single()).rarity);
        Assert.Equal(7, GameData.dailies.data.attendanceStreak);
    }

    [Fact]
    public void DailyQuestsArePickedCountedAndClaimedOneAndAll()
    {
        Open();
        var list = Menu<QuestList>();
        var data = Field<QuestDataManager>(list, "data").data;
        // Three quests, with no id picked twice.
        Assert.Equal(3, data.quest.Select(q => q.id).Distinct().Count());
        var questUI = Field<System.Collections.Generic.List<QuestUI>>(list, "quest");

        for (int i = 0; i < 3; i++)
        {
            var claim = Field<UnityEngine.UI.Button>(questUI[i], "claimButton");
            Assert.False(claim.interactable);
            // the player does what the quest asks, as much as it asks
            data.quest[i].countOffset -= data.quest[i].count;
            // OnUpdate with the quest's id re-reads its progress and opens its claim button.
            list.OnUpdate(data.quest[i].id);
            Assert.True(claim.interactable);
            questUI[i].OnClaim();
        }
        // 5 rubies for each of the 3 quests, and 3 quests counted as completed.
        Assert.Equal(3 * 5, GameData.resource.data.ruby);
        Assert.Equal(3, GameData.statistic.data.questsCompleted);
        list.OnClaim();
        // Claiming the whole list after all three adds 15 more rubies.
        Assert.Equal(3 * 5 + 15, GameData.resource.data.ruby);
    }

    [Fact]
    public void AchievementsCountProgressAndPayRubiesTierByTier()
    {
        Open();
        var list = shop.wire.Shared<AchievementList>();
        var directory = Field<AchievementDirectory>(list, "directory");
        var mobs = Field<System.Collections.Generic.List<AchievementUI>>(list, "achievement")[(int)ACHIEVEMENT.MOBS_KILLED];
        var claim = Field<UnityEngine.UI.Button>(mobs, "claimButton");
        Assert.False(claim.interactable);

        // Kills are set exactly to tier 0's count, the least that makes the tier claimable.
        GameData.statistic.data.mobsKilled = directory.Get((int)ACHIEVEMENT.MOBS_KILLED).GetCount(0);
        list.OnUpdate(ACHIEVEMENT.MOBS_KILLED);
        Assert.True(claim.interactable);
        mobs.OnClaim();
        Assert.Equal(directory.GetReward(0), GameData.resource.data.ruby);
        // Once claimed, the button stays off until the next tier's count is reached.
        Assert.False(claim.interactable);

        GameData.statistic.data.mobsKilled = directory.Get((int)ACHIEVEMENT.MOBS_KILLED).GetCount(1);
        // OnUpdate with no argument refreshes every achievement.
        list.OnUpdate();
        mobs.OnClaim();
        Assert.Equal(directory.GetReward(0) + directory.GetReward(1), GameData.resource.data.ruby);

        // Past the last tier's count, the claims stop after the last tier.
        GameData.statistic.data.mobsKilled = int.MaxValue;
        list.OnUpdate();
        // At most 10 claims, ending when the button turns off.
        for (int i = 0; i < 10 && claim.interactable; i++) mobs.OnClaim();
        // The saved level stops at NUM_LEVELS, however large the count.
        Assert.Equal(AchievementContent.NUM_LEVELS, Field<AchievementDataManager>(list, "data").data.achievement[(int)ACHIEVEMENT.MOBS_KILLED]);
        // Each tier's reward is paid exactly once: the sum over tiers 0 to NUM_LEVELS − 1.
        Assert.Equal(Enumerable.Range(0, AchievementContent.NUM_LEVELS).Sum(directory.GetReward), GameData.resource.data.ruby);
    }

    [Fact]
    public void ReachingADayUnlocksItsFeaturesThroughTheirAnimationsAndSavesThem()
    {
        // Day 3 with the spell tab locked in the save, so its unlock has to run.
        Open(3, () => { GameData.resource.data.tabUnlocked[(int)Shop.Tab.SPELL] = false; });
        Assert.False(GameData.resource.data.tabUnlocked[(int)Shop.Tab.SPELL]);
        // Up to 20 rounds of a tap and 2 s of frames, to get through the unlock animations.
        for (int i = 0; i < 20 && !GameData.resource.data.tabUnlocked[(int)Shop.Tab.SPELL]; i++)
        {
            Tap();
            StandIn.Run(2f, 0.1f);
        }
        Assert.True(GameData.resource.data.tabUnlocked[(int)Shop.Tab.SPELL]);
        // The shop is left on the newly unlocked tab.
        Assert.True(shop.shop.IsTab(Shop.Tab.SPELL));
        Assert.True(GameData.stat.data.statUnlocked[(int)STAT.Health]);
        Assert.True(Menu<QuestList>().IsUnlocked());
        // The weapon tab stays locked at day 3.
        Assert.False(GameData.resource.data.tabUnlocked[(int)Shop.Tab.WEAPON]);
    }

    [Fact]
    public void DaysClearedWhileAwayAreClaimedOnceOrTwiceAfterAnAd()
    {
        Open(30, () =>
        {
            // Day 4 as the current day, a level 50 hero at index 3 and 5.5 minutes away; the reset
            // an hour off and attendance claimed mark the day's dailies as done.
            GameData.resource.data.stage = 4;
            GameData.hero.data.heroList[3] = new HeroData { level = 50 };
            GameData.statistic.data.idleStartTime = DateTime.Now.AddMinutes(-5.5);
            GameData.dailies.data.nextReset = DateTime.Now.AddHours(1);
            GameData.dailies.data.claimedAttendance = true;
        });
        var popup = Field<IdleProgressPopup>(Menu<IdleProgressionManager>(), "popup");
        // The days and gold that the popup computed when it opened.
        int days = (int)StandIn.Get(popup, "idleProgress");
        int gold = (int)StandIn.Get(popup, "idleProgressGold");
        Assert.Equal(5, days);   // a day a minute, the half minute left over not enough for a sixth
        // Taps and runs frames until the popup's canvas is shown.
        for (int i = 0; i < 20 && !Field<CanvasEvents>(popup, "canvas").IsEnabled(); i++) { Tap(); StandIn.Run(2f, 0.1f); }
        Assert.True(Field<CanvasEvents>(popup, "canvas").IsEnabled());

        Advertisement.nextResult = ShowResult.Finished;
        popup.OnClaimX2();
        Assert.Equal(4 + days, GameData.resource.data.stage);
        // The finished ad pays the days and twice the gold.
        Assert.Equal(2 * gold, GameData.resource.data.gold);
        Assert.False(Field<CanvasEvents>(popup, "canvas").IsEnabled());

        // away again: once the day's popups are done, coming back offers the days cleared since
        GameData.statistic.data.idleStartTime = DateTime.Now.AddMinutes(-5);
        StandIn.Focus(true);
        // After another 5 minutes away, regaining focus shows the popup again, and claiming it
        // moves the day past the one just reached.
        Assert.True(Field<CanvasEvents>(popup, "canvas").IsEnabled());
        popup.OnClaim();
        Assert.True(GameData.resource.data.stage > 4 + days);
    }

    [Fact]
    public void RewindingGivesElixirSetsTheDayBackAndSoftResetsStatsAndSpells()
    {
        Open(30, () =>
        {
            GameData.stat.data.statLevel[(int)STAT.Damage] = 10;
            GameData.spell.data.spellList[(int)SPELL.Fireball] = 3;
            GameData.skill.data.skill[(int)SKILL.Stage_Retention].level = 5;
        });
        var prestige = shop.wire.Shared<PrestigeManager>();
        // The elixir and the reset day are read before the prestige so they can be compared after
        // it.
        int elixir = prestige.GetElixirGain();
        int day = prestige.GetResetStage();
        Assert.True(elixir > 0);
        Assert.InRange(day, 2, 3);
        var popup = StandIn.Build("Prestige", typeof(PrestigePopup)).GetComponent<PrestigePopup>();
        StandIn.Set(popup, "prestige", prestige);
        // Filled and activated only after the prestige manager is set, so the popup uses that
        // manager.
        shop.wire.Fill(popup).gameObject.SetActive(true);
        popup.OnPrestige();
        // The prestige runs only on confirmation.
        Field<ConfirmationPopup>(popup, "confirmationPopup").OnConfirmation();

        Assert.Equal(elixir, GameData.resource.data.elixir);
        Assert.Equal(day, GameData.resource.data.stage);
        Assert.Equal(0, GameData.stat.data.statLevel[(int)STAT.Damage]);
        Assert.Equal(0, GameData.spell.data.spellList[(int)SPELL.Fireball]);
        Assert.Equal(1, GameData.statistic.data.prestigeCount);
        // Skills survive the reset, while stat levels and spells drop to 0.
        Assert.Equal(5, GameData.skill.data.skill[(int)SKILL.Stage_Retention].level);
    }

    [Fact]
    public void BattleCountersAreMergedIntoTheSavedStatisticsOnQuit()
    {
        var game = Content.BootGame();
        GameData.statistic.data.mobsKilled = 10;
        GameplayStatistics.mobsKilled = 3;
        GameplayStatistics.shotsFired = 7;
        // Quitting adds the battle counters to the saved statistics and zeroes them.
        StandIn.Quit();
        Assert.Equal(0, GameplayStatistics.mobsKilled);

        GameData.LoadData();
        // The saved 10 plus the battle's 3 gives 13 once the save is reloaded.
        Assert.Equal(13, GameData.statistic.data.mobsKilled);
        Assert.Equal(7, GameData.statistic.data.shotsFired);
    }
}
