/*
 * Exercises the store in the shop scene, along with menu components built on their own with Make,
 * Wired or StandIn.Build. Ruby purchases call Purchase and are then confirmed through the store's
 * PurchasePopup. In-app purchases succeed only after UnityPurchasing.PayNextPurchase. Results are
 * read back from GameData, PlayerPrefs and the scene, social, notification and advertisement
 * classes the code writes into.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// T1-T7: the store, purchases with rubies and in-app, ads, sign-in and leaderboards, notifications and menus.
public class StoreTests : ShopGame
{
    /// <summary>
    /// Returns the first purchase of type T found under the store page at the given index.
    /// </summary>
    T Item<T>(int page) where T : StorePurchase =>
        Field<Transform[]>(shop.store, "tabRectTransform")[page].GetComponentsInChildren<T>().First();

    /// <summary>
    /// Ruby purchases in this file are made by a Purchase call followed by this confirmation.
    /// </summary>
    void Confirm() => Field<PurchasePopup>(shop.store, "purchasePopup").OnPurchase();

    [Fact]
    public void TheStoreBuildsItsPagesAndOpensTheTabsOfUnlockedShopTabs()
    {
        Open(4);
        var pages = Field<Transform[]>(shop.store, "tabRectTransform");
        var tabs = Field<UnityEngine.UI.Button[]>(shop.store, "tabList");
        var directory = Content.Load<StoreDirectory>("StoreDirectory");
        // On day 4 only the ruby and gold pages are filled and page 2 stays empty. Tab buttons sit
        // one index after their Resource value, so the crate tab is hidden.
        Assert.Equal(directory.rubyPage.Length, pages[0].childCount);
        Assert.Equal(directory.goldPage.Length, pages[1].childCount);
        Assert.Equal(0, pages[2].childCount);
        Assert.False(tabs[(int)Resource.CRATE + 1].gameObject.activeInHierarchy);
        StandIn.Clear();

        Open(20);
        pages = Field<Transform[]>(shop.store, "tabRectTransform");
        tabs = Field<UnityEngine.UI.Button[]>(shop.store, "tabList");
        // Once the scene is emptied and rebuilt for day 20, the weapon and pack pages are filled
        // and the elixir tab shows.
        Assert.Equal(directory.weaponPage.Length, pages[2].childCount);
        Assert.Equal(directory.packsPage.Length, pages[5].childCount);
        Assert.True(tabs[(int)Resource.ELIXIR + 1].gameObject.activeInHierarchy);
    }

    [Fact]
    public void RubiesBuyResourcesWeaponsAndHeroesAndTooFewRubiesBuyNothing()
    {
        Open(prepare: () => GameData.resource.data.ruby = 200);
        var gold = Item<ResourceStorePurchase>(1);
        gold.Purchase();
        Confirm();
        // The gold purchase's price is whatever it took from the 200 rubies.
        int cost = 200 - GameData.resource.data.ruby;
        Assert.True(cost > 0 && GameData.resource.data.gold > 0);

        Item<WeaponPurchase>(2).Purchase();
        Confirm();
        // The bought weapon lands at weaponList index 1 as an Epic and costs 150 rubies.
        Assert.Equal(RARITY.Epic, GameDirectory.weapon.Get(GameData.weapon.data.weaponList[1].id).rarity);
        Assert.Equal(200 - cost - 150, GameData.resource.data.ruby);

        int rubies = GameData.resource.data.ruby;
        Item<HeroPurchase>(3).Purchase();
        Confirm();
        // The rubies that remain do not buy the hero, so the hero list stays empty and no rubies
        // are taken.
        Assert.Empty(GameData.hero.data.heroList);
        Assert.Equal(rubies, GameData.resource.data.ruby);
    }

    [Fact]
    public void InAppPurchasesGiveNothingUnpaidAndTheProductWhenPaid()
    {
        Open();
        var rubies = Item<ResourceStoreIAP>(0);
        // An unpaid purchase gives nothing, and PayNextPurchase covers a single purchase, so the
        // third attempt leaves the balance at 100.
        rubies.Purchase();
        Assert.Equal(0, GameData.resource.data.ruby);
        UnityPurchasing.PayNextPurchase();
        rubies.Purchase();
        Assert.Equal(100, GameData.resource.data.ruby);
        rubies.Purchase();
        Assert.Equal(100, GameData.resource.data.ruby);

        UnityPurchasing.PayNextPurchase();
        // A paid pack adds a Legendary weapon at index 1 and exactly one hero, also Legendary.
        Item<WeaponHeroPackPurchase>(5).Purchase();
        Assert.Equal(RARITY.Legendary, GameDirectory.weapon.Get(GameData.weapon.data.weaponList[1].id).rarity);
        Assert.Equal(RARITY.Legendary, GameDirectory.hero.Get(GameData.hero.data.heroList.Keys.Single()).rarity);

        // The no-ads product comes from the wire if it is shared there, and otherwise from the
        // store's noAds field.
        var noAds = shop.wire.Shared<NoAdsIAP>() ?? (NoAdsIAP)StandIn.Get(shop.store, "noAds");
        noAds.Purchase();
        Assert.False(GameData.profile.data.noAds);
        UnityPurchasing.PayNextPurchase();
        noAds.Purchase();
        Assert.True(GameData.profile.data.noAds);
    }

    [Fact]
    public void AWatchedRubyAdPaysThreeTimesADayAndASkippedOneNothing()
    {
        Open();
        var ad = shop.wire.Shared<RubyAd>();
        int rubies = GameData.resource.data.ruby;
        // A skipped ad pays nothing, and of four finished ones only three pay 10 rubies each.
        // After that the daily counter is 0 and the ad button is disabled.
        Advertisement.nextResult = ShowResult.Skipped;
        ad.PlayAd();
        Assert.Equal(rubies, GameData.resource.data.ruby);
        Advertisement.nextResult = ShowResult.Finished;
        for (int i = 0; i < 4; i++) ad.PlayAd();
        Assert.Equal(rubies + 3 * 10, GameData.resource.data.ruby);
        Assert.Equal(0, GameData.dailies.data.rubyAds);
        Assert.False(Field<UnityEngine.UI.Button>(ad, "adButton").interactable);
    }

    [Fact]
    public void SigningInReportsTheBestDaysAndShowsTheLeaderboard()
    {
        // Activating the service object signs in, after which a campaign-day score of 500 is
        // posted under the campaign leaderboard id.
        var service = StandIn.Build("PlayGames", typeof(PlayGameService));
        service.SetActive(true);
        SocialDirectory.UpdateCampaignDaysScore(500);
        Assert.Equal(500, Social.scores["YOUR_CAMPAIGN_DAY_LEADERBOARD_ID"]);

        var leaderboard = Wired<LeaderboardUI>();
        leaderboard.ShowLeaderboard();
        Assert.Equal("YOUR_CAMPAIGN_DAY_LEADERBOARD_ID", PlayGamesPlatform.Instance.shownLeaderboard);
        // Once the player has prestiged, the campaign-day leaderboard is no longer the one shown.
        GameData.statistic.data.prestigeCount = 1;
        leaderboard.ShowLeaderboard();
        Assert.Equal("", PlayGamesPlatform.Instance.shownLeaderboard);
    }

    [Fact]
    public void TheShopSchedulesTheDailyNotificationsFromTheNextReset()
    {
        Open(20, () => GameData.dailies.data.attendanceUnlocked = true);
        var scheduled = NotificationManager.scheduled;
        // There are three notifications. The first is due at the next daily reset, with a minute
        // of slack either way for the time that passes between scheduling and this read. The
        // others come 4 and 10 hours after it, and the last one mentions quests.
        Assert.Equal(3, scheduled.Count);
        var untilReset = GameData.dailies.data.GetTimeTillNextReset();
        Assert.InRange(scheduled[0].delay, untilReset - TimeSpan.FromMinutes(1), untilReset + TimeSpan.FromMinutes(1));
        Assert.Equal(TimeSpan.FromHours(4), scheduled[1].delay - scheduled[0].delay);
        Assert.Equal(TimeSpan.FromHours(10), scheduled[2].delay - scheduled[0].delay);
        Assert.Contains("Quests", scheduled[2].message);
    }

    [Fact]
    public void SplashMenusSceneChangesAndSettingsDoWhatTheirButtonsSay()
    {
        // The splash loads the menu scene once its 1 second is up, so 1.2 seconds of steps are
        // enough.
        var splash = Make<SplashScene>(("menuScene", "MainMenu"), ("splashTime", 1f));
        StandIn.Run(1.2f, 0.1f);
        Assert.Equal("MainMenu", SceneManager.loaded.Last());

        var menu = StandIn.Build("Menu", typeof(MainMenu)).GetComponent<MainMenu>();
        new Wire().Fill(menu);
        var transition = Field<SceneTransition>(menu, "sceneTransition");
        StandIn.Set(transition, "campaignScene", "Campaign");
        menu.gameObject.SetActive(true);
        StandIn.Run(0.5f, 0.1f);
        // A tap loads the campaign scene set on the menu's transition. Escape then asks for
        // confirmation, and confirming requests quit.
        menu.OnTapAnywhere();
        StandIn.Run(0.5f, 0.1f);
        Assert.Equal("Campaign", SceneManager.loaded.Last());
        StandIn.PressKey(KeyCode.Escape);
        StandIn.Step(0.1f);
        Field<ConfirmationPopup>(menu, "confirmationPopup").OnConfirmation();
        Assert.True(Application.quitRequested);

        var escape = Wired<ShopEscapeKey>();
        var popup = Field<ConfirmationPopup>(escape, "confirmationPopup");
        // In the shop, Escape opens the confirmation popup and a second press closes it.
        StandIn.PressKey(KeyCode.Escape);
        StandIn.Step(0.1f);
        Assert.True(popup.IsOpen());
        StandIn.PressKey(KeyCode.Escape);
        StandIn.Step(0.1f);
        Assert.False(popup.IsOpen());

        Content.BootGame();
        GameData.resource.data.stage = 4;
        // The campaign day text shows the current day and the furthest one reached, here 4 of 9.
        GameData.statistic.data.maxStage = 9;
        var modes = Wired<GamemodeSelection>();
        modes.OnCanvasEnabled();
        Assert.StartsWith("DAY 4 <i><color=#bbbbbb>of 9", Field<TMPro.TextMeshProUGUI>(modes, "campaignDay").text);

        Make<ChangeScene>(("sceneName", "Shop")).LoadScene();
        Assert.Equal("Shop", SceneManager.loaded.Last());
        var url = Wired<OpenURL>(("url", "https://example.org/days-bygone"));
        url.OnOpenURL();
        Field<ConfirmationPopup>(url, "confirmationPopup").OnConfirmation();
        Assert.Equal("https://example.org/days-bygone", Application.openedURL);

        var review = Wired<ReviewPrompt>();
        // Closing the review prompt stores 0 under Review, and accepting stores 1.
        review.OnReviewClose();
        Assert.Equal(0, PlayerPrefs.GetInt("Review"));
        review.OnReviewAccept();
        Assert.Equal(1, PlayerPrefs.GetInt("Review"));

        var audio = Wired<AudioButton>();
        StandIn.Step(0.1f);
        // Each toggle flips the listener volume between 0 and 1, and the muted value is saved
        // under AudioVolume.
        audio.ToggleAudio();
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("AudioVolume"));
        audio.ToggleAudio();
        Assert.Equal(1f, AudioListener.volume);
    }
}
