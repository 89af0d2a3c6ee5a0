/*
 * Fills a detail panel for one hero at a given level. SetHero shows the panel, sets the name with
 * its rarity gradient and starts the preview animation. UpdateHero rewrites only the
 * level-dependent texts, so it can be called again when the level changes.
 */
using UnityEngine;
using TMPro;

using System.Collections.Generic;

public class HeroInfoPanel : MonoBehaviour
{
    [SerializeField] private CanvasEvents canvasEvent;
    [SerializeField] private Animator previewAnim;
    [SerializeField] private TMP_ColorGradient[] gradient = new TMP_ColorGradient[5];

    [SerializeField] private TextMeshProUGUI nameText;
    [SerializeField] private TextMeshProUGUI levelText;
    [SerializeField] private TextMeshProUGUI damageText;
    [SerializeField] private TextMeshProUGUI firerateText;
    [SerializeField] private TextMeshProUGUI dpsText;
    [SerializeField] private TextMeshProUGUI descriptionText;

    /// <summary>
    /// Replaces each "&lt;statCodeName&gt;" tag in the description with that stat's value at this
    /// level, coloured yellow; for example, with a stat whose code name is dmg, "&lt;dmg&gt;"
    /// becomes the yellow value, and a tag with no matching stat stays as written.
    /// </summary>
    private string ParseDescription(string input, List<UpgradableAttribute> statList, int level)
    {
        string ret = input;

        foreach (var stat in statList)
        {
            string code = '<' + stat.statCodeName + '>';
            string value = "<color=yellow>" + stat.statValue.GetString(level) + "</color>";

            ret = ret.Replace(code, value);
        }

        return ret;
    }

    public void SetHero(HeroContent hero, int level)
    {
        canvasEvent.Enable();
        nameText.text = hero.heroName;
        nameText.colorGradientPreset = gradient[(int)hero.rarity];
        UpdateHero(hero, level);

        previewAnim.SetInteger("ID", hero.id);
    }

    public void UpdateHero(HeroContent hero, int level)
    {
        levelText.text = "Lv." + level;
        damageText.text = hero.GetString("damage", level);
        firerateText.text = hero.GetString("cooldown", level);
        // DPS is damage divided by cooldown, so damage 2 with a 0.5s cooldown shows "x4.00/s".
        dpsText.text = "x" + (hero.GetStat("damage", level) * (1.0f/(hero.GetStat("cooldown", level)))).ToString("F2") + "/s";
        descriptionText.text = ParseDescription(hero.description, hero.statList, level);
        descriptionText.colorGradientPreset = gradient[(int)hero.rarity];
    }
}
