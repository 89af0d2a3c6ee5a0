/*
 * Builds the store's tabbed pages and shows or hides each resource's tab and bar based on which
 * features are unlocked. Ruby and pack pages rely on in-app purchasing, so they are built at once
 * if the purchasing layer is ready, or later through its initialization callback. Other pages are
 * built immediately. The tab handling in the base class starts only after all of this. When the
 * store is destroyed it clears the static purchasing state that still points at it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class Store : TabsHandler
{
    [SerializeField] private StoreDirectory directory;
    [SerializeField] private WeaponTab weaponTab;
    [SerializeField] private WeaponRevealAnim weaponAnim;
    [SerializeField] private HelperTab heroTab;
    [SerializeField] private HeroRevealAnim heroAnim;
    [SerializeField] private SkillTab skillTab;
    [SerializeField] private PurchasePopup purchasePopup;
    [SerializeField] private ConfirmationPopup confirmationPopup;
    [SerializeField] private NoAdsIAP noAds;
    /// <summary>
    /// Page parents by tab index: 0 ruby, 1 gold, 2 weapon crates, 3 heroes, 4 elixir, 5 packs.
    /// </summary>
    [SerializeField] private Transform[] tabRectTransform = new Transform[1];
    /// <summary>
    /// One bar per resource, indexed by the resource's enum value.
    /// </summary>
    [SerializeField] private ResourceBar[] resourceBar = new ResourceBar[(int)Resource.MAX_RESOURCE];

    private void SetUnlocked(Resource resource, bool unlocked)
    {
        resourceBar[(int)resource].gameObject.SetActive(unlocked);
        // Ruby maps to tab 0. Every other resource is shifted by one, so a resource whose enum
        // value is 2 toggles tab 3.
        if (resource == Resource.RUBY)
        {
            tabList[0].gameObject.SetActive(unlocked);
        }
        else
        {
            tabList[((int)resource) + 1].gameObject.SetActive(unlocked);
        }
    }

    protected override void Start()
    {
        // A true result means the products are already loaded and the IAP pages can be built now.
        // Otherwise building waits for the initialization callback.
        if (StoreIAP.BeginInitializeRubyIAP() == true)
        {
            this.GenerateIAPs();
        }
        else
        {
            StoreIAP.onInitialize = this.GenerateIAPs;
        }

        // The packs tab needs both weapons and heroes unlocked, the same rule GenerateIAPs uses
        // before building that page.
        tabList[5].gameObject.SetActive(weaponTab.IsUnlocked() == true && heroTab.IsUnlocked() == true);

        GenerateGoldTab();

        if (weaponTab.IsUnlocked() == true)
        {
            GenerateCrateTab();
            SetUnlocked(Resource.CRATE, true);
        }
        else
        {
            SetUnlocked(Resource.CRATE, false);
        }

        if (heroTab.IsUnlocked() == true)
        {
            GenerateTicketTab();
            SetUnlocked(Resource.TICKET, true);
        }
        else
        {
            SetUnlocked(Resource.TICKET, false);
        }

        if (skillTab.IsUnlocked() == true)
        {
            GenerateElixirTab();
            SetUnlocked(Resource.ELIXIR, true);
        }
        else
        {
            SetUnlocked(Resource.ELIXIR, false);
        }

        // Called last so the base class sets button states and enables the current page after all
        // pages exist.
        base.Start();
    }

    private void OnDestroy()
    {
        // Clears the pending callback and the registered purchases so the static purchasing layer
        // does not call back into this destroyed store.
        StoreIAP.ExitStore();
    }

    public WeaponTab GetWeaponTab() => weaponTab;

    public WeaponRevealAnim GetWeaponAnim() => weaponAnim;

    public HelperTab GetHeroTab() => heroTab;

    public HeroRevealAnim GetHeroAnim() => heroAnim;

    public void SetPurchasePopup(string header, string desc, int cost, UnityAction onPurchase)
    {
        purchasePopup.SetPurchasePopup(header, desc, cost, onPurchase);
    }

    public void SetConfirmationPopup(string header, string desc, UnityAction onConfirm)
    {
        confirmationPopup.SetConfirmationPopup(header, desc, onConfirm);
    }

    public ResourceBar GetResourceBar(Resource resource) => resourceBar[(int)resource];

    /// <summary>
    /// Runs either straight from Start or once from StoreIAP's initialization callback.
    /// </summary>
    private void GenerateIAPs()
    {
        GenerateRubyTab();

        if (weaponTab.IsUnlocked() == true && heroTab.IsUnlocked() == true)
            GeneratePacksTab();

        //dont generate the ad stuff if they cant buy it
        if (GameData.profile.data.noAds == false)
            noAds.InitializePurchase();
    }

    private void GenerateRubyTab()
    {
        directory.GeneratePage(this, tabRectTransform[0], directory.rubyPage);
    }

    private void GeneratePacksTab()
    {
        directory.GeneratePage(this, tabRectTransform[5], directory.packsPage);
    }

    private void GenerateGoldTab()
    {
        directory.GeneratePage(this, tabRectTransform[1], directory.goldPage);
    }

    private void GenerateCrateTab()
    {
        directory.GeneratePage(this, tabRectTransform[2], directory.weaponPage);
    }

    private void GenerateTicketTab()
    {
        directory.GeneratePage(this, tabRectTransform[3], directory.heroPage);
    }

    private void GenerateElixirTab()
    {
        directory.GeneratePage(this, tabRectTransform[4], directory.elixirPage);
    }
}
