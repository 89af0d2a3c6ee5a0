/*
 * Tests of the shop's armory: opening a weapon crate, inspecting, equipping and selling weapons,
 * buying weapon slots with rubies, sorting the weapon and hero lists, summoning heroes, and
 * dragging a hero into the loadout and buying a hero slot. Each test opens the shop after a
 * prepare action that edits the save data. It then calls the managers' handler methods directly,
 * as the buttons would. Where a spin, a reveal or a held press has to play out, it steps frames
 * through StandIn, and it finishes by checking the save data and the UI objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// H6-H10: the weapon crate, weapons, sorting, summoning heroes and the hero loadout.
public class ArmoryTests : ShopGame
{
    /// <summary>
    /// Counts only the filled slots, since empty slots are null entries. The crate test waits while
    /// this is 1 and expects 2 after one opening, so the shop opens with exactly one weapon.
    /// </summary>
    static int Weapons() => GameData.weapon.data.weaponList.Count(w => w != null);

    [Fact]
    public void OpeningACrateSpinsThePickAndAddsTheWeaponItStopsOn()
    {
        Open(prepare: () => GameData.resource.data.crate = 1);
        // The crate count is checked at once, so OpenCrate spends the crate before the pick has
        // stopped spinning.
        shop.crate.OpenCrate();
        Assert.Equal(0, GameData.resource.data.crate);
        // At most 600 frames of 0.05 s, which is 30 s of play; the loop stops on the first frame
        // the new weapon is in the list.
        for (int i = 0; i < 600 && Weapons() == 1; i++) StandIn.Step(0.05f);

        Assert.Equal(2, Weapons());
        var pick = Field<WeaponCratePick>(shop.crate, "pick");
        // The new weapon sits at index 1 and has the id the pick stopped on.
        Assert.Equal(pick.GetID(), GameData.weapon.data.weaponList[1].id);
        Assert.Equal(1, GameData.resource.data.crateOpened);

        // None left: the open button can't be pressed.
        StandIn.Run(1f, 0.05f);
        Assert.False(Field<WeaponCrateButton>(shop.crate, "openButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Equal(0, GameData.resource.data.crate);
    }

    [Fact]
    public void AWeaponIsInspectedEquippedAndSoldAndSlotsAreExpandedForRubies()
    {
        Open(prepare: () =>
        {
            GameData.resource.data.ruby = 30;
            GameData.weapon.data.weaponList[1] = new WeaponData { id = 2, level = 3 };
        });
        var list = Field<WeaponUIList>(shop.weapons, "weaponList");
        var ember = list.Get(1);
        // The info panel takes its weapon from the EventSystem's current selection, so the slot is
        // selected first, as a click would do.
        EventSystem.current.currentSelectedGameObject = ember.gameObject;
        shop.weapons.OpenWeaponInfoPanel();
        var panel = Field<WeaponInfoPanel>(shop.weapons, "weaponInfoPanel");
        Assert.Equal("Ember Rod", Field<TMPro.TextMeshProUGUI>(panel, "weaponName").text);

        shop.weapons.EquipWeapon();
        // equippedSlot holds the slot index (1), while the equipped weapon's id is 2.
        Assert.Equal(1, GameData.weapon.data.equippedSlot);
        Assert.Equal(2, GameData.weapon.data.GetEquippedWeapon().id);

        EventSystem.current.currentSelectedGameObject = list.Get(0).gameObject;
        shop.weapons.OpenWeaponInfoPanel();
        shop.weapons.SellWeapon();
        // The sale only happens on OnConfirmation. Rubies then rise from 30 by the Common price,
        // so the weapon in slot 0 is Common.
        Field<ConfirmationPopup>(shop.weapons, "confirmationPopup").OnConfirmation();
        Assert.Equal(1, Weapons());
        Assert.Equal(30 + GameDirectory.weapon.GetPrice(RARITY.Common), GameData.resource.data.ruby);

        shop.weapons.ExpandSlots();
        Field<PurchasePopup>(shop.weapons, "purchasePopup").OnPurchase();
        Assert.Equal(10, GameData.weapon.data.GetNumSlots());
        // Worked total: 30 starting rubies, plus the sale price, minus one expansion cost.
        Assert.Equal(30 + GameDirectory.weapon.GetPrice(RARITY.Common) - GameDirectory.weapon.GetExpansionCost(), GameData.resource.data.ruby);
        Assert.Equal(10, Field<List<GameObject>>(Field<WeaponSlots>(shop.weapons, "weaponSlot"), "slots").Count);
        shop.weapons.ExpandSlots();
        Field<PurchasePopup>(shop.weapons, "purchasePopup").OnPurchase();
        // A second purchase leaves the count at 10.
        Assert.Equal(10, GameData.weapon.data.GetNumSlots());
    }

    [Fact]
    public void WeaponsAndHeroesSortByTheChosenColumnAndFlipOnTheSecondClick()
    {
        Open(prepare: () =>
        {
            GameData.weapon.data.weaponList[1] = new WeaponData { id = 3, level = 1 };
            GameData.weapon.data.weaponList[2] = new WeaponData { id = 1, level = 1 };
            GameData.hero.data.heroList[0] = new HeroData { level = 1 };
            GameData.hero.data.heroList[3] = new HeroData { level = 1 };
        });
        var weapons = Field<WeaponUIList>(shop.weapons, "weaponList");
        // Reads the first entry of the sorted list, which is what each click reorders.
        RARITY First() => Field<List<WeaponUI>>(weapons, "sortList")[0].rarity;
        shop.weapons.SortByRarity();
        Assert.Equal(RARITY.Legendary, First());
        shop.weapons.SortByRarity();
        // The first click puts Legendary first and the second click flips the order so Common
        // comes first; the indicator then shows ▲.
        Assert.Equal(RARITY.Common, First());
        Assert.Equal("▲", Field<UnityEngine.UI.Text>(Field<UnityEngine.UI.Button[]>(shop.weapons, "sortButton")[(int)SortState.Rarity].GetComponent<SortButton>(), "indicator").text);

        var heroes = Field<HeroUIList>(shop.heroes, "heroList");
        shop.heroes.SortByAlphabeticalOrder();
        Assert.Equal("Arthur", Field<List<HeroUI>>(heroes, "sortList")[0].GetHeroName());
        shop.heroes.SortByAlphabeticalOrder();
        // The same flip for heroes: Arthur first, then Paul first.
        Assert.Equal("Paul", Field<List<HeroUI>>(heroes, "sortList")[0].GetHeroName());
    }

    [Fact]
    public void TheFreeDailySummonThenTicketsSummonHeroes()
    {
        Open();
        var summon = shop.root.transform.GetComponentsInChildren<HeroSummonManager>().Single();
        summon.SummonHero1();
        Assert.True(GameData.dailies.data.freeSummoned);
        // The sum of hero levels grows by one for each summon: 1 after the free summon, and 11
        // after ten more.
        Assert.Equal(1, GameData.hero.data.heroList.Values.Sum(h => h.level));

        summon.SummonHero1();
        // With the free summon used and no tickets, a second single summon adds nothing.
        Assert.Equal(1, GameData.hero.data.heroList.Values.Sum(h => h.level));

        GameData.resource.data.ticket = 10;
        summon.SummonHero10();
        Assert.Equal(11, GameData.hero.data.heroList.Values.Sum(h => h.level));
        Assert.Equal(0, GameData.resource.data.ticket);
        // The player taps through the ten reveals; the hero list then shows every hero owned.
        int Listed() => Field<List<HeroUI>>(Field<HeroUIList>(shop.heroes, "heroList"), "sortList").Count;
        // At most 40 taps, each followed by one second of 0.1 s frames, so every reveal can play
        // out.
        for (int i = 0; i < 40 && Listed() < GameData.hero.data.heroList.Count; i++)
        {
            Tap();
            StandIn.Run(1f, 0.1f);
        }
        Assert.Equal(GameData.hero.data.heroList.Count, Listed());
    }

    [Fact]
    public void AHeroIsInspectedEquippedByDragAndASlotIsBought()
    {
        Open(prepare: () => { GameData.hero.data.heroList[2] = new HeroData { level = 4 }; GameData.resource.data.ruby = 50; });
        var lilith = Field<HeroUIList>(shop.heroes, "heroList").Get(2);
        EventSystem.current.currentSelectedGameObject = lilith.gameObject;
        shop.heroes.OnHeroIcon();
        Assert.Equal("Lilith", Field<TMPro.TextMeshProUGUI>(Field<HeroInfoPanel>(shop.heroes, "heroInfoPanel"), "nameText").text);

        // The pointer is held down and the icon gets its pointer-down; 1.5 s of holding turns the
        // press into a drag.
        StandIn.Pointer(new Vector3(500, 500, 0), true);
        lilith.OnPointerDown(Pointer(lilith));
        StandIn.Run(1.5f, 0.1f);
        Field<HeroLoadoutManager>(shop.heroes, "heroLoadout").Get(0).OnPointerEnter(new PointerEventData());
        // After the pointer enters loadout slot 0, the tap ends the drag there, so slot 0 holds
        // hero index 2.
        Tap();
        Assert.Equal(2, GameData.hero.data.equippedHeroes[0]);

        shop.heroes.PurchaseHeroSlot(1);
        Field<PurchasePopup>(shop.heroes, "purchasePopup").OnPurchase();
        Assert.Equal(-1, GameData.hero.data.equippedHeroes[1]);
        // The bought slot starts empty (-1), and it costs all 50 rubies.
        Assert.Equal(0, GameData.resource.data.ruby);
    }
}
