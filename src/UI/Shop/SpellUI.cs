/*
 * Displays one spell card and its upgrade state. SetSpell binds the spell content and saved data,
 * wires the upgrade button to the given callback and calls UpdateUI. UpdateUI draws the rank pips,
 * mana cost, cooldown, lock state and description, and caches the current and next-level texts.
 * ShowUpgradedDesc and ShowNormalDesc swap between those cached texts. Pointer down is forwarded
 * to the callback set in CreateEventTriggers, which the spell tab uses for press-and-hold
 * dragging.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpellUI : MonoBehaviour,
    IPointerDownHandler
{
    [SerializeField] private GameObject lockGo;
    [SerializeField] protected Image icon;

    // Info
    [SerializeField] private Transform rank;
    [SerializeField] private TextMeshProUGUI nameText;
    [SerializeField] private TextMeshProUGUI descText;
    private string cost;
    private string upgradedCost;
    private string desc;
    private string upgradedDesc;
    [SerializeField] private TextMeshProUGUI costText;
    [SerializeField] private TextMeshProUGUI cooldownText;

    // Upgrade
    [SerializeField] private SpellUpgradeButton upgradeButton;

    [SerializeField] private EaseOutBackScale descLerp;
    [SerializeField] private EaseOutBackScale costLerp;

    private SpellDirectory dir;
    private SpellContent spell;
    private SpellData data;

    private UnityAction<PointerEventData> PointerDown;

    /// <summary>
    /// True for a spell that is still locked but whose stage requirement is met.
    /// </summary>
    public bool ShouldNotify()
    {
        return !IsUnlocked() && CanBeUnlocked();
    }

    public string spellName { get { return spell.spellName; } }
    public string description { get { return spell.description; } }

    public SPELL id { get { return spell.id; } }
    public List<UpgradableAttribute> statList { get { return spell.statList; } }

    /// <summary>
    /// Read from the saved data on each use, so every check below follows upgrades made elsewhere.
    /// </summary>
    public int level { get { return data.GetSpellLevel(id); } }

    public int tier { get { return spell.tier; } }

    public Sprite sprite { get { return spell.icon; } }

    /// <summary>
    /// The gold that SpellTab.UpgradeSpell pays before raising the level; at level 0 it is the
    /// price of learning the spell.
    /// </summary>
    public int GetCost()
    {
        return (int)spell.cost.GetValue(level);
    }

    public bool IsUnlocked()
    {
        return level > 0;
    }

    public bool CanBeAfforded()
    {
        return GameData.resource.data.gold >= GetCost();
    }

    public bool CanBeUnlocked()
    {
        return GameData.resource.data.stage >= spell.stageUnlock;
    }

    public bool IsMaxed()
    {
        return level >= spell.maxLevel;
    }

    public void UpdateUI()
    {
        for (int i = 0; i < rank.childCount; ++i)
        {
            // Child i is shown when i < level, so level 2 lights the first two pips.
            rank.GetChild(i).gameObject.SetActive(i < level);
        }

        // Cost
        if (spell.GetStat("mana_cost") != null)
        {
            // An unlearned spell shows its level-1 stats, and upgradedCost is filled only once the
            // spell is learned.
            if (level > 0)
            {
                cost = spell.GetStat("mana_cost").GetString(level) + " Mana";
                upgradedCost = spell.GetStat("mana_cost").GetString(level + 1) + " Mana";
            }
            else
                cost = spell.GetStat("mana_cost").GetString(1) + " Mana";

            costText.text = cost;
        }

        // Cooldown
        if (spell.GetStat("cooldown") != null)
        {
            if (level > 0)
                cooldownText.text = spell.GetStat("cooldown").GetString(level) + " Cooldown";
            else
                cooldownText.text = spell.GetStat("cooldown").GetString(1) + " Cooldown";
        }
        

        // Lock state
        if (IsUnlocked())
        {
            icon.color = Color.white;
            lockGo.SetActive(false);

            GetComponent<Button>().interactable = true;
        }
        else
        {
            icon.color = Color.gray;
            lockGo.SetActive(true);

            GetComponent<Button>().interactable = false;
        }
        
        // Level 0 is described as level 1; the next-level text is prepared only for learned
        // spells.
        desc = spell.GetDescriptionParsed(Mathf.Max(1, level));

        if (level > 0)
        {
            upgradedDesc = spell.GetDescriptionParsed(level + 1);
        }

        descText.text = desc;

        upgradeButton.SetSpell(this);
    }

    public void ShowUpgradedDesc()
    {
        // The preview shows only for learned spells below max, since only then is upgradedDesc
        // prepared. The cost is italicised and animated only when the next level changes it.
        if (level > 0 && !IsMaxed())
        {
            descText.text = "<i>" + upgradedDesc + "</i>";
            descLerp.OnLerp();

            if (cost != upgradedCost)
            {
                costText.text = "<i>" + upgradedCost + "</i>";
                costLerp.OnLerp();
            }
        }
    }

    public void ShowNormalDesc()
    {
        // Restores the texts cached by the last UpdateUI.
        descText.text = desc;
        costText.text = cost;
    }

    public void RefreshUpgradeButton()
    {
        upgradeButton.Refresh();
    }

    /// <summary>
    /// Must run before any other member, since nearly all of them read spell or data.
    /// </summary>
    public void SetSpell(SpellContent spell, SpellDirectory dir, SpellData data, UnityAction<SPELL> upgradeSpell)
    {
        this.dir = dir;
        this.spell = spell;
        
        this.data = data;

        nameText.text = spellName;
        icon.sprite = sprite;

        upgradeButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            upgradeSpell(id);
        });

        UpdateUI();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (PointerDown != null)
            PointerDown(eventData);
    }

    public void CreateEventTriggers(UnityAction<PointerEventData> OnSpellDown)
    {
        PointerDown = OnSpellDown;
    }

    public void OnSpellUpgraded(SpellUI upgradedSpell)
    {
        // The upgraded card already refreshed itself through UpdateUI. The other cards refresh
        // only their buttons, because gold has dropped.
        if (this != upgradedSpell)
        {
            upgradeButton.Refresh();
        }
    }
}
