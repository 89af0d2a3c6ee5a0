/*
 * Shows one skill's icon, name, description, level, value and elixir cost, and performs its
 * upgrade. Load binds the content and saved data, wires the reroll button and calls SetLevel.
 * SetLevel derives the cost that UpdateUpgradeButton compares against elixir and that Upgrade
 * spends. Upgrade then raises the level, saves both resource and skill data, and calls onUpgrade
 * so the owner can react.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SkillUI : MonoBehaviour
{
    [SerializeField] private Image iconImage;
    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private TextMeshProUGUI valueText;
    [SerializeField] private TextMeshProUGUI levelText;
    [SerializeField] private TextMeshProUGUI descText;

    [SerializeField] private GameObject elixirGo;
    [SerializeField] private GameObject maxGo;
    [SerializeField] private TextMeshProUGUI costText;
    [SerializeField] private Button rerollButton;
    [SerializeField] private Button upgradeButton;

    private SkillContent content;
    private SkillData data;

    private UnityAction onUpgrade;
    private int cost;

    public SKILL id => content.id;

    /// <summary>
    /// Every shown value and the cost are read from data.level, so data must already hold the
    /// wanted level. The cost is cached for UpdateUpgradeButton and Upgrade.
    /// </summary>
    public void SetLevel(int level)
    {
        valueText.text = content.value.GetString(data.level);
        levelText.text = "Lv. " + data.level;

        cost = (int)content.cost.GetValue(data.level);
        costText.text = cost.ToString();

        UpdateUpgradeButton();
    }
    
    public void Load(
        SkillContent content, 
        SkillData data, 
        UnityAction onUpgrade,
        UnityAction<SKILL> onReroll)
    {
        this.content = content;
        this.data = data;
        this.onUpgrade = onUpgrade;
        this.rerollButton.onClick.AddListener(() =>
        {
            onReroll(content.id);
        });

        iconImage.sprite = content.icon;
        titleText.text = content.skillName;
        descText.text = content.skillDesc;
        SetLevel(data.level);
    }

    public void UpdateUpgradeButton()
    {
        // A levelCap of 0 means uncapped. With levelCap 5 and level 5 the max marker replaces the
        // cost and the button is disabled.
        if (content.levelCap > 0 && data.level >= content.levelCap)
        {
            maxGo.SetActive(true);
            elixirGo.SetActive(false);
            upgradeButton.interactable = false;
        }
        else
        {
            maxGo.SetActive(false);
            elixirGo.SetActive(true);

            // Compares against the cost cached by the last SetLevel.
            if (GameData.resource.data.elixir >= cost)
            {
                upgradeButton.interactable = true;
                costText.color = Color.white;
            }
            else
            {
                upgradeButton.interactable = false;
                costText.color = Color.red;
            }
        }
    }
    
    /// <summary>
    /// Affordability is not rechecked here, because the button is interactable only while elixir
    /// covers the cost. The level is raised before SetLevel so the cost and value refresh for the
    /// new level.
    /// </summary>
    public void Upgrade()
    {
        if (content.levelCap == 0 || data.level < content.levelCap)
        {
            Shop.SpendElixir(cost);
            GameData.resource.Save();

            int level = ++data.level;
            SetLevel(level);

            GameData.skill.Save();

            onUpgrade();
        }
    }
}
