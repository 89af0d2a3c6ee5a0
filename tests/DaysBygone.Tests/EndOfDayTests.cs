/*
 * Plays days to their end and checks what follows: the victory reward and its ad bonus, a replayed
 * day passing straight on, defeat, revive, pause and scene changes. It also checks camera shake
 * and the stage music. Advertisement.nextResult sets what the next ad reports, so the test chooses
 * each ad branch. Static state such as GameStateHandler, Time.timeScale and SceneManager.loaded is
 * read directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// B10-B12: victory and its reward, defeat, pause and revive, camera shake and the stage music.
public class EndOfDayTests : BattleGame
{
    [Fact]
    public void VictoryPaysTheDaysGoldAdvancesTheDayAndAnAdDoublesTheBonus()
    {
        Day();
        // Day 4's gold, read before the victory moves the day on to 5.
        int stageGold = Content.Fill(new GameObject().AddComponent<ResourceDirectory>(), "ResourceDirectory").GetStageGold(4);
        Until(GameStateHandler.State.Victory);
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Victory));
        Assert.Equal(5, GameData.resource.data.stage);
        Assert.Equal(5, GameData.statistic.data.maxStage);
        int gold = GameData.resource.data.gold;
        // At least the day's gold, since other gold earned during the day also counts.
        Assert.True(gold >= stageGold);

        var victory = Field<VictoryScreenHandler>(battle.gameState, "victory");
        Advertisement.nextResult = ShowResult.Skipped;
        victory.OnWatchAd();
        // A skipped ad pays nothing; a finished one pays the day's gold once more, doubling it.
        Assert.Equal(gold, GameData.resource.data.gold);
        Advertisement.nextResult = ShowResult.Finished;
        victory.OnWatchAd();
        Assert.Equal(gold + stageGold, GameData.resource.data.gold);
    }

    [Fact]
    public void AReplayedDayContinuesToTheNextDayWithoutTheVictoryScreen()
    {
        // maxStage 8 makes day 4 one already cleared, so winning it goes straight on.
        Day(prepare: () => GameData.statistic.data.maxStage = 8);
        var first = Field<Stage>(battle.stage, "stage");
        // Up to 1500 frames of 0.1 s, killing every mob each frame, until the day counter leaves
        // 4.
        for (int i = 0; i < 1500 && GameData.resource.data.stage == 4; i++)
        {
            StandIn.Step(0.1f);
            KillMobs();
            // Catches the stage object if it was still null before the first frame.
            first ??= Field<Stage>(battle.stage, "stage");
        }
        // One more frame so the next day's stage is in place before the checks.
        StandIn.Step(0.1f);
        Assert.Equal(5, GameData.resource.data.stage);
        Assert.False(GameStateHandler.IsState(GameStateHandler.State.Victory));
        // The next day runs on a new Stage object.
        Assert.NotSame(first, Field<Stage>(battle.stage, "stage"));
        Assert.Equal(5, StageManager.GetStageNo());
    }

    [Fact]
    public void DefeatStopsTimeAndARevivalAfterAnAdCountsDownBackIntoTheDay()
    {
        Day();
        UntilFirstWave();
        // Damage equal to the total health ends the day in defeat and stops time at scale 0.
        Base.TakeDamage(Base.GetTotalHealth());
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Defeat));
        Assert.Equal(0f, Time.timeScale);
        var defeat = Field<DefeatScreenHandler>(battle.gameState, "defeat");

        Advertisement.nextResult = ShowResult.Failed;
        defeat.OnWatchAd();
        // A failed ad leaves the defeat in place.
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Defeat));
        Advertisement.nextResult = ShowResult.Finished;
        defeat.OnWatchAd();
        Assert.Equal(Base.GetTotalHealth(), Base.GetHealth());
        // A finished ad restores full health and starts a countdown; after 6 s the countdown is
        // over and time is back at scale 1.
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Countdown));
        StandIn.Run(6f, 0.1f);
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Game));
        Assert.Equal(1f, Time.timeScale);

        battle.gameState.OnPause();
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Paused));
        Assert.Equal(0f, Time.timeScale);

        // Pause > Restart Day reloads the battle; defeat > Return goes to the shop.
        var pause = Field<PauseScreenHandler>(battle.gameState, "pause");
        pause.OnRestart();
        // Restart waits for confirmation, and the Campaign scene loads only after it.
        Field<ConfirmationPopup>(pause, "confirmationPopup").OnConfirmation();
        StandIn.Run(2f, 0.1f);
        Assert.Equal("Campaign", SceneManager.loaded.Last());
        defeat.OnReturn();
        StandIn.Run(2f, 0.1f);
        Assert.Equal("Shop", SceneManager.loaded.Last());
    }

    [Fact]
    public void CameraShakesReturnAndTheStageMusicHandsOverToTheBoss()
    {
        Day();
        StandIn.Step(0.1f);
        var camera = Camera.main.transform;
        var home = camera.localPosition;
        var shake = Make<CameraShakeAnim>(("shakeTime", 0.2f), ("shakeAmount", 0.5f), ("shakeDuration", 0.5f));
        StandIn.Step(0.1f);
        // At 0.1 s after Make the camera is still home. At 0.25 s, past the 0.2 shakeTime, it has
        // moved, and by 1.25 s, past 0.2 + 0.5, it is home again.
        Assert.Equal(home, camera.localPosition);
        StandIn.Step(0.15f);
        Assert.NotEqual(home, camera.localPosition);
        StandIn.Run(1f, 0.1f);
        Assert.Equal(home, camera.localPosition);

        var stageMusic = Field<AudioSourceController>(battle.stageBGM, "stageBGM");
        var bossMusic = Field<AudioSourceController>(battle.stageBGM, "bossBGM");
        battle.stageBGM.PlayStageBGM();
        Assert.True(stageMusic.IsPlaying());
        battle.stageBGM.PlayBossStageBGM();
        Assert.True(bossMusic.IsPlaying());
        StandIn.Run(2f, 0.1f);
        // Starting the boss music stops the stage music within 2 s.
        Assert.False(stageMusic.IsPlaying());
        battle.stageBGM.FadeOut();
        StandIn.Run(2f, 0.1f);
        // FadeOut ends the boss music within 2 s as well.
        Assert.False(bossMusic.IsPlaying());
    }
}
