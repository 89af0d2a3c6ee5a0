/*
 * Drives the shop scene through ShopGame.Open, which sets the day and the maximum day before the
 * scene starts. The tests then call the shop's own handlers and read back GameData and private UI
 * fields through Field. Each test covers one area: tabs and day locks, the resource bar for each
 * tab, stat and spell upgrades paid in gold, loadout drags and slots bought with rubies, and
 * skills.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// H1-H5: the shop's tabs, stats, spells, the spell loadout and skills.
public class ShopTests : ShopGame
{
    [Fact]
    public void SwitchingTabsShowsItsHeaderAndLocksOnlyTheTabsNotYetReached()
    {
        // On day 4 the shop opens with the header STATS, and the PLAYER tab's button is not
        // interactable until another tab is opened.
        Open(4);
        Assert.Equal("STATS", Field<TMPro.TextMeshProUGUI>(shop.shop, "headerText").text);
        Assert.False(shop.shop.tabs[(int)Shop.Tab.PLAYER].interactable);
        Assert.True(shop.spells.gameObject.activeInHierarchy);
        Assert.False(shop.weapons.gameObject.activeInHierarchy);

        // The button's tab value is set before OnTab so that the press opens the SPELL tab.
        shop.shop.tabs[(int)Shop.Tab.SPELL].tab = Shop.Tab.SPELL;
        shop.shop.tabs[(int)Shop.Tab.SPELL].OnTab();
        Assert.True(shop.shop.IsTab(Shop.Tab.SPELL));
        Assert.Equal("SPELLS", Field<TMPro.TextMeshProUGUI>(shop.shop, "headerText").text);
        Assert.True(shop.shop.tabs[(int)Shop.Tab.PLAYER].interactable);
        Assert.True(shop.spells.GetComponent<Canvas>().enabled);
        // On day 4 lock 1 is already reached and shows no day, while lock 2 still reads DAY 6, and
        // the stat locks for critical rate and critical damage split the same way.
        var locks = Field<LockVisual[]>(Field<TabLockManager>(shop.shop, "tabLock"), "locks");
        Assert.Equal("", Field<TMPro.TextMeshProUGUI>(locks[1], "dayText").text);
        Assert.Equal("DAY 6", Field<TMPro.TextMeshProUGUI>(locks[2], "dayText").text);
        var statLocks = Field<LockVisual[]>(Field<StatLockManager>(shop.stats, "statLock"), "ascendingList");
        Assert.Equal("", Field<TMPro.TextMeshProUGUI>(statLocks[(int)STAT.CriticalRate], "dayText").text);
        Assert.Equal("DAY 6", Field<TMPro.TextMeshProUGUI>(statLocks[(int)STAT.CriticalDamage], "dayText").text);
    }

    [Fact]
    public void EachTabsResourceBarShowsWhatThatTabSpends()
    {
        Open(20, () =>
        {
            GameData.resource.data.gold = 3;
            GameData.resource.data.crate = 5;
            GameData.resource.data.ticket = 6;
            GameData.resource.data.elixir = 7;
        });
        // Expected text for each tab index: tabs 0 and 1 both show the 3 gold, then 5 crates, 6
        // tickets and 7 elixir.
        string[] shown = { "3", "3", "5", "6", "7" };
        var bars = Field<ResourceBar[]>(shop.shop, "resourceBar");
        for (int i = shop.shop.tabs.Length - 1; i >= 0; i--)
        {
            shop.shop.tabs[i].OnTab();
            StandIn.Run(0.5f, 0.1f);
            Assert.True(bars[i].gameObject.activeInHierarchy);
            Assert.Equal(shown[i], Field<TMPro.TextMeshProUGUI>(bars[i], "text").text);
        }
    }

    [Fact]
    public void UpgradingAStatSpendsGoldRaisesItsLevelAndCountsQuestAndAchievement()
    {
        Open(prepare: () => GameData.resource.data.gold = 100);
        var damage = Field<StatUI[]>(shop.stats, "statUI")[(int)STAT.Damage];
        // The price is read while the level is still 0, which is what the first upgrade charges.
        int cost = damage.GetCost();
        shop.stats.UpgradeStat((int)STAT.Damage);

        Assert.Equal(1, GameData.stat.data.statLevel[(int)STAT.Damage]);
        Assert.Equal(100 - cost, GameData.resource.data.gold);
        Assert.Equal(cost, GameData.resource.data.goldSpent);
        Assert.Equal(1, GameData.statistic.data.statsUpgraded);

        // With no gold the upgrade is refused and the level stays at 1.
        GameData.resource.data.gold = 0;
        shop.stats.UpgradeStat((int)STAT.Damage);
        Assert.Equal(1, GameData.stat.data.statLevel[(int)STAT.Damage]);

        GameData.resource.data.gold = 1000000;
        // A stat at its cap cannot be bought however much gold there is: once the UI is refreshed
        // at the cap level, its button is disabled.
        GameData.stat.data.statLevel[(int)STAT.FireRate] = GameDirectory.stat.Get(STAT.FireRate).cap;
        var fireRate = Field<StatUI[]>(shop.stats, "statUI")[(int)STAT.FireRate];
        fireRate.UpdateUI(GameDirectory.stat.Get(STAT.FireRate).cap);
        fireRate.UpdateUpgradeButton();
        Assert.True(fireRate.IsMaxed());
        Assert.False(Field<StatUpgradeButton>(fireRate, "upgradeButton").GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void UpgradingASpellSpendsGoldAndRaisesItsLevel()
    {
        Open(prepare: () => GameData.resource.data.gold = 10000);
        var list = Field<SpellUIList>(shop.spells, "spellList");
        var fireball = list.Get(SPELL.Fireball);
        // At level 0, Fireball's first upgrade unlocks it at the price GetCost gives for that
        // level.
        Assert.True(fireball.CanBeUnlocked());
        Assert.Equal(0, fireball.level);
        int cost = fireball.GetCost();

        shop.spells.UpgradeSpell(SPELL.Fireball);
        Assert.Equal(1, GameData.spell.data.GetSpellLevel(SPELL.Fireball));
        Assert.Equal(10000 - cost, GameData.resource.data.gold);
        shop.spells.UpgradeSpell(SPELL.Fireball);
        Assert.Equal(2, fireball.level);
    }

    [Fact]
    public void SpellsAreEquippedByDragAndASlotIsBoughtWithRubies()
    {
        Open(prepare: () => GameData.resource.data.ruby = 60);
        var list = Field<SpellUIList>(shop.spells, "spellList");
        var loadout = Field<SpellLoadoutManager>(shop.spells, "spellLoadout");
        var orion = list.Get(SPELL.Orion);

        // Dragging Orion from the list, hovering loadout slot 0 and releasing with Tap equips it
        // in both the save and the slot.
        shop.spells.OnSpellBeginDrag(Pointer(orion));
        loadout.Get(0).OnPointerEnter(new PointerEventData());
        Tap();
        Assert.Equal(SPELL.Orion, GameData.spell.data.equippedSpells[0]);
        Assert.Equal(SPELL.Orion, loadout.Get(0).id);

        // Dragging the equipped spell out of slot 0, entering the cancel area and releasing clears
        // the slot to SPELL.Null.
        shop.spells.OnSpellBeginDrag(Pointer(loadout.Get(0)));
        shop.spells.OnSpellCancelEnter();
        Tap();
        Assert.Equal(SPELL.Null, GameData.spell.data.equippedSpells[0]);

        // The first slot costs 50 rubies (60 down to 10) and grows the loadout to 2, and a second
        // purchase with 10 rubies left adds no slot.
        shop.spells.PurchaseSpellSlot();
        Field<PurchasePopup>(shop.spells, "purchasePopup").OnPurchase();
        Assert.Equal(2, GameData.spell.data.equippedSpells.Count);
        Assert.Equal(10, GameData.resource.data.ruby);
        shop.spells.PurchaseSpellSlot();
        Field<PurchasePopup>(shop.spells, "purchasePopup").OnPurchase();
        Assert.Equal(2, GameData.spell.data.equippedSpells.Count);
    }

    [Fact]
    public void SkillsAreDiscoveredAndUpgradedWithElixirAndRerolledWithRubies()
    {
        Open(prepare: () => { GameData.resource.data.elixir = 1000; GameData.resource.data.ruby = 100; });
        int elixir = GameData.resource.data.elixir;
        shop.skills.DiscoverSkill();
        // Discovery spends elixir and sets exactly one of the 18 skills to level 1, and Single
        // throws if none or several are at that level.
        var discovered = Enumerable.Range(0, 18).Single(i => GameData.skill.data.skill[i].level == 1);
        Assert.True(GameData.resource.data.elixir < elixir);

        shop.skills.UpdateSkillList();
        var ui = Field<System.Collections.Generic.List<SkillUI>>(Field<SkillList>(shop.skills, "skillList"), "list").Single();
        elixir = GameData.resource.data.elixir;
        ui.Upgrade();
        Assert.Equal(2, GameData.skill.data.skill[discovered].level);
        Assert.True(GameData.resource.data.elixir < elixir);

        // A reroll confirmed through the popup costs 20 rubies (100 down to 80) and drops the
        // discovered skill to 0, so the one skill left at level 1 is a different one.
        shop.skills.RerollSkill((SKILL)discovered);
        Field<PurchasePopup>(shop.skills, "purchasePopup").OnPurchase();
        Assert.Equal(0, GameData.skill.data.skill[discovered].level);
        Assert.Equal(1, Enumerable.Range(0, 18).Count(i => GameData.skill.data.skill[i].level == 1));
        Assert.Equal(80, GameData.resource.data.ruby);
    }
}
