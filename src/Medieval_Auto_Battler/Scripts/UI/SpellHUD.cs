/*
 * A UI slot for one spell. It gets a prefab, cooldown reduction and statsheet before Start, then
 * in Start creates the spell through SpellManager and configures it. Each frame it mirrors mana
 * availability and cooldown into the overlay, fill image and countdown text, and it forwards
 * pointer events to the spell. Enabling or disabling the slot does the same to its spell.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SpellHUD : MonoBehaviour
{
    [SerializeField] private GameObject spellPrefab;

    private Spell spell;

    private float cooldownReduction;

    [SerializeField] private Image cooldownVisual;
    [SerializeField] private TextMeshProUGUI cooldownText;

    [SerializeField] private GameObject oomOverlay;

    [SerializeField] private Image spellIcon;
    [SerializeField] private TextMeshProUGUI manaCostText;
    
    private SpellStatsheet stats;

    void OnEnable()
    {
        if (spell != null)
        {
            spell.enabled = true;
        }
    }
    void OnDisable()
    {
        if (spell != null)
        {
            spell.enabled = false;
        }
    }

    public void PutOnCooldown(float cooldownScale)
    {
        if (spell != null)
        {
            spell.PutOnCooldown(cooldownScale);
        }
    }
    public void PutOnCooldown()
    {
        // A cooldownReduction of 0.25 gives scale 0.75, leaving three quarters of the cooldown.
        PutOnCooldown(1f - cooldownReduction);
    }

    public void SetSpellHUD(GameObject spellPrefab, float cooldownReduction)
    {
        this.spellPrefab = spellPrefab;
        this.cooldownReduction = cooldownReduction;
    }
    public void SetStats(SpellStatsheet stats)
    {
        this.stats = stats;
    }

    void Start()
    {
        spell = SpellManager.AddSpell(spellPrefab);
        // SetSpellHUD and SetStats must run before Start, because the spell is created and
        // configured here.
        spell.SetStats(stats);
        spell.SetCooldownReduction(cooldownReduction);

        spellIcon.sprite = spell.GetIcon();
        manaCostText.text = spell.GetCost().ToString();
    }
    void Update()
    {
        oomOverlay.SetActive(spell.HasEnoughMana() == false);

        // Shows the remaining fraction: 1 right after casting and 0 once ready.
        cooldownVisual.fillAmount = 1f - spell.GetCooldownPercentage();
        cooldownText.gameObject.SetActive(spell.IsOnCooldown());
        cooldownText.text = spell.GetCooldownTimeLeft().ToString("F1");
    }

    public void OnPointerDown()
    {
        spell.OnPointerDownHUD();
    }
    public void OnPointerEnter()
    {
        spell.OnPointerEnterHUD();
    }
    public void OnPointerExit()
    {
        spell.OnPointerExitHUD();
    }
}
