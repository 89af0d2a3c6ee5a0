/*
 * A list card for one owned hero. SetHero binds the static content and the saved HeroData, and
 * UpdateHero rereads the level and new flag from that data, so calling it again after a level
 * change refreshes the card. The stat getters compute from the content at the data's level, and
 * pointer presses go to the callback set by CreateEventTriggers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;

public class HeroUI : MonoBehaviour, IPointerDownHandler
{
    public RARITY rarity;
    public int id = -1;
    public HeroData data;

    /// <summary>
    /// Frame sprites are indexed by the rarity's numeric value, so every rarity needs an entry.
    /// </summary>
    [SerializeField] private Sprite[] spriteUI = new Sprite[5];

    // hero ui components
    [SerializeField] private Image image;
    [SerializeField] private Image heroIcon;

    [SerializeField] private TextMeshProUGUI heroName;
    [SerializeField] private TextMeshProUGUI heroLevel;

    [SerializeField] private TextMeshProUGUI heroDamageText;
    [SerializeField] private TextMeshProUGUI heroFirerateText;

    [SerializeField] private GameObject heroNew;
    [SerializeField] private GameObject heroEquipped;
    private HeroContent hero;

    private UnityAction<PointerEventData> PointerDown;

    public void OnPointerDown(PointerEventData eventData)
    { if (PointerDown != null) PointerDown(eventData); }
    
    public void CreateEventTriggers(UnityAction OnClick, UnityAction<PointerEventData> OnHeroDown)
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
        PointerDown = OnHeroDown;
    }

    public string GetHeroName()
    { return heroName.text; }

    public void SetHeroNew(bool isNew)
    { heroNew.SetActive(isNew); }
    
    public void SetEquipped(bool equipped)
    { heroEquipped.SetActive(equipped); }

    public float GetHeroDamage()
    { return hero.GetStat("damage", data.level); }

    /// <summary>
    /// Shots per second are the inverse of the cooldown, so a 0.25s cooldown gives 4.
    /// </summary>
    public float GetHeroFirerate()
    { return 1.0f / hero.GetStat("cooldown", data.level); }

    public float GetHeroAttackCooldown()
    { return hero.GetStat("cooldown", data.level); } 

    /// <summary>
    /// Damage 3 at 4 shots per second gives 12.
    /// </summary>
    public float GetHeroDPS()
    { return GetHeroDamage() * GetHeroFirerate(); } 

    public void SetHero(HeroContent hero, HeroData data)
    {
        this.id = hero.id;
        this.rarity = hero.rarity;
        image.sprite = spriteUI[(int)rarity];
        // Starts unequipped; the tab marks equipped heroes after adding them.
        SetEquipped(false);

        heroName.text = hero.heroName;
        heroIcon.sprite = hero.icon;

        this.hero = hero;
        this.data = data;
        UpdateHero();
    }

    public void UpdateHero()
    {
        heroLevel.text = "<size=70%>Lv</size>" + " " + data.level;

        heroDamageText.text = "x" + GetHeroDamage().ToString("F2");
        heroFirerateText.text = GetHeroAttackCooldown().ToString("F2") + "s";

        SetHeroNew(data.isNew);
    }
}
