// The shop scene that Unity would load, built from the game's real classes with blank art: the shop with
// its five tabs (stats, spells, weapons, heroes, skills), their lists, popups and unlock animations.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The constructor only builds and wires objects, and Start activates the root. Components go
/// through Share before any Fill, because Fill points an empty reference of a shared type at the
/// registered instance. Fill also only touches references that are still empty, so any value set
/// before a Fill survives it.
/// </summary>
public class ShopScene
{
    public readonly Wire wire = new Wire();
    public readonly GameObject root;
    public Shop shop;
    public StatsTab stats;
    public SpellTab spells;
    public WeaponTab weapons;
    public HelperTab heroes;
    public SkillTab skills;
    public Store store;
    public WeaponCrate crate;

    /// <summary>
    /// The new object goes under root unless a parent is given. Passing false to SetParent keeps
    /// its local transform values unchanged under the new parent.
    /// </summary>
    public T Add<T>(string name, GameObject parent = null) where T : Component
    {
        var go = new GameObject { name = name };
        go.transform.SetParent((parent ?? root).transform, false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The tab gets a Canvas and an EaseOutBackPosition on its own object. It is not filled here;
    /// the constructor fills it later as one of the singletons.
    /// </summary>
    T Tab<T>(string name) where T : ShopTab
    {
        var tab = Add<T>(name);
        tab.gameObject.AddComponent<Canvas>();
        tab.gameObject.AddComponent<EaseOutBackPosition>();
        return tab;
    }

    // A loadout holds its six slots as children.
    TManager Loadout<TManager, TSlot>() where TManager : Component where TSlot : Component
    {
        // Each slot is blanked and filled as soon as it is made. The manager itself is filled
        // later with the other singletons, after its slots already exist as children.
        var manager = Add<TManager>(typeof(TManager).Name);
        for (int i = 0; i < 6; i++)
        {
            var slot = Add<TSlot>("Slot" + i, manager.gameObject);
            Wire.Blank(slot.gameObject);
            wire.Fill(slot);
        }
        return manager;
    }

    // The sort buttons, one a sort state, each showing its order.
    UnityEngine.UI.Button[] SortButtons()
    {
        // There is one button per SortState value from 0 to 5, each named from the enum. Only the
        // SortButton on each object is filled.
        var buttons = new UnityEngine.UI.Button[6];
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i] = Add<UnityEngine.UI.Button>("Sort" + (SortState)i);
            buttons[i].gameObject.AddComponent<UnityEngine.UI.Image>();
            wire.Fill(buttons[i].gameObject.AddComponent<SortButton>());
        }
        return buttons;
    }

    /// <summary>
    /// The cases are tested from top to bottom and the first matching type wins. Any item that
    /// matches none of the first four gets WeaponHeroPackPurchase.
    /// </summary>
    static System.Type Purchase(StoreItemData item) => item switch
    {
        StoreResourceIAPData _ => typeof(ResourceStoreIAP),
        StoreBaseResourceData _ => typeof(ResourceStorePurchase),
        StoreWeaponData _ => typeof(WeaponPurchase),
        StoreHeroData _ => typeof(HeroPurchase),
        _ => typeof(WeaponHeroPackPurchase),
    };

    // The weapon crate: a travelator of weapon icons that run past the pick, inside the crate's window.
    WeaponCrate Crate()
    {
        var crate = Add<WeaponCrate>("WeaponCrate");
        // The crate's 1000-wide collider spans the icons, which sit 200 apart from x = -500 (i =
        // 0) to x = 500 (i = 5). The pick is a 10-wide collider at the crate's center.
        crate.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1000, 100);
        var travelator = new GameObject { name = "Travelator" };
        travelator.transform.SetParent(crate.transform, false);
        var icons = new List<CrateWeaponUI>();
        for (int i = 0; i < 6; i++)
        {
            var icon = Add<CrateWeaponUI>("Icon" + i, travelator);
            icon.transform.localPosition = new Vector3(-500 + 200 * i, 0, 0);
            icon.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
            // Unity only reports 2D contacts when at least one of the two colliders has a
            // Rigidbody2D, so both the icons and the pick carry one.
            icon.gameObject.AddComponent<Rigidbody2D>();
            wire.Fill(icon);
            icons.Add(icon);
        }
        var pick = Add<WeaponCratePick>("Pick", crate.gameObject);
        pick.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 100);
        pick.gameObject.AddComponent<Rigidbody2D>();
        // These fields are set before wire.Fill(crate), so the fill keeps them and only supplies
        // the crate's other empty references, such as its open button.
        StandIn.Set(crate, "weaponIcon", icons);
        StandIn.Set(crate, "travelator", travelator.transform);
        StandIn.Set(crate, "pick", pick);
        StandIn.Set(crate, "baseAcceleration", 500f);
        StandIn.Set(crate, "baseDeceleration", 500f);
        wire.Fill(crate);
        return crate;
    }

    // Every behaviour of a kind under an object, active or not.
    static IEnumerable<T> All<T>(Transform t)
    {
        // The walk is depth first and yields an object's own components before its children's.
        // GetComponents and GetChild include disabled components and inactive children.
        foreach (var c in t.GetComponents<T>()) yield return c;
        for (int i = 0; i < t.childCount; i++)
            foreach (var c in All<T>(t.GetChild(i))) yield return c;
    }

    /// <summary>
    /// The cast throws if the stored value is not a T.
    /// </summary>
    static T Field<T>(object target, string name) => (T)StandIn.Get(target, name);

    // The menus of the shop's side bar: daily quests, the attendance calendar, achievements, the headstart,
    // idle progress and their unlockable buttons.
    (QuestList quests, AttendanceRewardManager attendance, HeadstartManager headstart, IdleProgressionManager idle, UnlockableButtonList buttons) Menus()
    {
        var quests = Add<QuestList>("Quests");
        var attendance = Add<AttendanceRewardManager>("Attendance");
        var headstart = Add<HeadstartManager>("Headstart");
        var idle = Add<IdleProgressionManager>("IdleProgression");
        var buttons = Add<UnlockableButtonList>("SideButtons");
        // These managers are registered before any quest UI or reward is filled, so references to
        // them resolve to these objects rather than to new blanks.
        wire.Share(quests, attendance, headstart, idle, buttons);
        var questUI = new List<QuestUI>();
        for (int i = 0; i < QuestData.MAX_QUESTS; i++)
        {
            questUI.Add(wire.Fill(Add<QuestUI>("Quest" + i, quests.gameObject)));
            Wire.Blank(questUI[i].gameObject);
        }
        StandIn.Set(quests, "quest", questUI);

        var rewards = new List<AttendanceRewardUI>
        {
            Reward<AttendanceScaledResourceReward>(attendance, ("resource", Resource.GOLD), ("formula", new SimpleEquation { constant = 100, linear = 20, exponential = 1.2f })),
            Reward<AttendanceResourceReward>(attendance, ("resource", Resource.CRATE), ("count", 1)),
            Reward<AttendanceResourceReward>(attendance, ("resource", Resource.TICKET), ("count", 1)),
            Reward<AttendanceWeaponReward>(attendance, ("rarity", RARITY.Rare)),
            Reward<AttendanceResourceReward>(attendance, ("resource", Resource.RUBY), ("count", 20)),
            Reward<AttendanceScaledResourceReward>(attendance, ("resource", Resource.ELIXIR), ("formula", new SimpleEquation { constant = 5, linear = 1, exponential = 1 })),
            Reward<AttendanceHeroReward>(attendance, ("rarity", RARITY.Epic)),
        };
        StandIn.Set(attendance, "attendanceReward", rewards);

        // One set of enemy prefabs serves both managers, and each manager gets its own stage pools
        // parented under its own object.
        var enemies = Prefabs.Enemies();
        foreach (var c in new Component[] { headstart, idle })
        {
            var (stagePool, bossStagePool) = Prefabs.StagePools(c.gameObject, enemies);
            StandIn.Set(c, "stagePool", stagePool);
            StandIn.Set(c, "bossStagePool", bossStagePool);
        }

        // The quest, attendance and achievement buttons unlock on days 2, 4 and 7.
        StandIn.Set(buttons, "unlock", new UnlockableButton[]
        {
            Unlockable<QuestButton>(buttons, 2), Unlockable<AttendanceButton>(buttons, 4), Unlockable<AchievementButton>(buttons, 7),
        });
        return (quests, attendance, headstart, idle, buttons);
    }

    /// <summary>
    /// The object is blanked, the given fields are set by name, and Fill runs last, so it only
    /// supplies what the given values leave empty.
    /// </summary>
    T Reward<T>(AttendanceRewardManager manager, params (string field, object value)[] values) where T : AttendanceRewardUI
    {
        var reward = Add<T>(typeof(T).Name, manager.gameObject);
        Wire.Blank(reward.gameObject);
        foreach (var (field, value) in values) StandIn.Set(reward, field, value);
        return wire.Fill(reward);
    }

    /// <summary>
    /// This follows the same order as Reward: blank the object, set dayUnlock, then fill.
    /// </summary>
    T Unlockable<T>(UnlockableButtonList list, int dayUnlock) where T : UnlockableButton
    {
        var button = Add<T>(typeof(T).Name, list.gameObject);
        Wire.Blank(button.gameObject);
        StandIn.Set(button, "dayUnlock", dayUnlock);
        return wire.Fill(button);
    }

    public ShopScene()
    {
        // The game object with saved data and directories is built first, because later steps such
        // as GameDirectory.stat read from it.
        Content.BootGame();
        new GameObject { name = "Main Camera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        root = StandIn.Build("Shop");
        shop = Add<Shop>("Shop");
        // The order of contents fixes each tab's index. The loop below gives tab button i and
        // content i the value (Shop.Tab)i, and the spends and dayUnlock arrays further down use
        // the same order.
        shop.contents = new ShopTab[]
        {
            stats = Tab<StatsTab>("Stats"), spells = Tab<SpellTab>("Spells"), weapons = Tab<WeaponTab>("Weapons"),
            heroes = Tab<HelperTab>("Heroes"), skills = Tab<SkillTab>("Skills"),
        };
        shop.tabs = new ShopTabButton[shop.contents.Length];
        for (int i = 0; i < shop.tabs.Length; i++)
        {
            shop.tabs[i] = Add<ShopTabButton>("TabButton" + i);
            Wire.Blank(shop.tabs[i].gameObject);
            shop.tabs[i].tab = (Shop.Tab)i;
            StandIn.Set(shop.tabs[i], "shop", shop);
            StandIn.Set(shop.contents[i], "tab", (Shop.Tab)i);
        }
        // Each call makes its own six buttons, so the two tabs do not share them.
        StandIn.Set(weapons, "sortButton", SortButtons());
        StandIn.Set(heroes, "sortButton", SortButtons());
        store = Add<Store>("Store");   // six pages: rubies, gold, crates, tickets, elixir, packs
        // These arrays start as six nulls. When the store is filled, each null element is replaced
        // by a blank named from the field and index, such as tabList0.
        StandIn.Set(store, "tabRectTransform", new Transform[6]);
        StandIn.Set(store, "tabList", new UnityEngine.UI.Button[6]);
        StandIn.Set(store, "contentList", new CanvasEvents[6]);
        var spellLock = Add<SpellLockManager>("SpellLock");
        StandIn.Set(spellLock, "ascendingList", new LockVisual[5]);   // one lock a row of spells
        var tabLock = Add<TabLockManager>("TabLock");
        StandIn.Set(tabLock, "tabs", shop.contents);
        // The locks array is sized from shop.contents so that lock i lines up with tab i, which
        // UpdateLocks relies on when it indexes both arrays together.
        StandIn.Set(tabLock, "locks", new LockVisual[shop.contents.Length]);
        // Share keys components by their runtime type, so each tab class and manager is one entry.
        // The tab buttons stay out of this list because all five are ShopTabButton and only the
        // last would be kept.
        var singletons = new List<Component>(shop.contents)
            { shop, store, spellLock, tabLock, Add<StoreIAP>("StoreIAP"), Add<AutoPopupManager>("AutoPopup"), Loadout<SpellLoadoutManager, SpellLoadoutUI>(), Loadout<HeroLoadoutManager, HeroLoadoutUI>() };
        wire.Share(singletons.ToArray());
        // Menus shares its own managers and fills their children, so it runs after the first Share
        // and before the singletons are filled.
        var menus = Menus();
        singletons.AddRange(new Component[] { menus.quests, menus.attendance, menus.headstart, menus.idle, menus.buttons });
        foreach (var c in singletons) wire.Fill(c);
        foreach (var c in shop.tabs) wire.Fill(c);
        // The store's items are made from prefabs that carry their purchase.
        var pages = Content.Load<StoreDirectory>("StoreDirectory");
        // Each store item gets a prefab named after its data class, carrying the purchase
        // component that Purchase picks for it.
        foreach (var item in new[] { pages.rubyPage, pages.packsPage, pages.goldPage, pages.weaponPage, pages.heroPage, pages.elixirPage }.SelectMany(p => p))
            StandIn.Set(item, "storePrefab", wire.Prefab(item.GetType().Name, Purchase(item)));
        // The crate is built after the singletons are filled. The open button read on the next
        // line exists because filling the crate created it.
        crate = Crate();
        Field<WeaponCrateButton>(crate, "openButton").cost = 1;   // a crate opens for one crate
        // Each tab's resource bar shows what that tab spends; the store's bars one resource each.
        Resource[] spends = { Resource.GOLD, Resource.GOLD, Resource.CRATE, Resource.TICKET, Resource.ELIXIR };
        var tabBars = Field<ResourceBar[]>(shop, "resourceBar");
        for (int i = 0; i < tabBars.Length; i++) tabBars[i].SetResource(spends[i]);
        var storeBars = Field<ResourceBar[]>(store, "resourceBar");
        // Store bar i shows the Resource with value i, so bar 0 is GOLD and bar 4 is RUBY.
        for (int i = 0; i < storeBars.Length; i++) storeBars[i].SetResource((Resource)i);
        // A summon's reveal shows up to ten heroes, one reveal each.
        foreach (var overview in All<HeroRevealOverview>(root.transform))
            StandIn.Set(overview, "revealList", Enumerable.Range(0, 10).Select(i =>
            {
                var reveal = Add<HeroReveal>("Reveal" + i, overview.gameObject);
                Wire.Blank(reveal.gameObject);
                return wire.Fill(reveal);
            }).ToList());
        // The scene's events: an unlock animation closes at its end; scene changes name their scenes.
        foreach (var anim in All<UnlockAnim>(root.transform))
            ((UnityEngine.Events.UnityEvent)StandIn.Get(anim, "onAnimEnd")).AddListener(anim.OnClose);
        Wire.NameScenes(wire.Shared<SceneTransition>());
        // After the unlock animations, the day's popups come up one after another.
        var unlockAnim = Field<UnlockAnimQueue>(shop, "unlockAnim");
        // OnAutoPopup is added as a listener for the end of the unlock queue, so the popups wait
        // until the unlock animations have finished.
        unlockAnim.AddOnAnimEnd(wire.Shared<AutoPopupManager>().OnAutoPopup);
        // The tabs unlock by tab order: Stats on day 0, Spells on 3, Weapons on 6, Heroes on 10
        // and Skills on 15. TabLockManager marks the first still-locked tab as open and the ones
        // after it as closed.
        int[] dayUnlock = { 0, 3, 6, 10, 15 };
        for (int i = 0; i < dayUnlock.Length; i++) StandIn.Set(shop.contents[i], "dayUnlock", dayUnlock[i]);
        // Spells and heroes each get five slot costs, doubling from 50 to 800.
        StandIn.Set(spells, "slotCost", new List<int> { 50, 100, 200, 400, 800 });
        StandIn.Set(heroes, "slotCost", new List<int> { 50, 100, 200, 400, 800 });
        StandIn.Set(skills, "rerollCost", new List<int> { 20, 40, 60 });
        var statUI = (StatUI[])StandIn.Get(stats, "statUI");
        // Stat UI i shows the stat whose STAT value is i.
        for (int i = 0; i < statUI.Length; i++) StandIn.Set(statUI[i], "content", GameDirectory.stat.Get((STAT)i));
    }

    // The scene is loaded: every object wakes, and the shop opens its tabs on the next frame.
    public ShopScene Start()
    {
        root.SetActive(true);
        // Advancing the scene by 0.1 seconds runs the work queued for the next frame before the
        // caller uses the shop.
        StandIn.Step(0.1f);
        return this;
    }
}
