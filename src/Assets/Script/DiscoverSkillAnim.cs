/*
 * Shows a newly discovered skill. SetSkill fills in the icon, name and value text.
 * OnDiscoverSkillAnimBegin resets the three fades and hides the icon and explosion. The BeginAnim
 * override starts the fades, reveals the icon and explosion, and plays a sound. Closing asks the
 * owning SkillTab to refresh its list, which is where the discovery or reroll it recorded is
 * applied.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DiscoverSkillAnim : UnlockAnim
{
    [SerializeField] private SkillTab tab;
    [SerializeField] private FadeScript headerFade;
    [SerializeField] private FadeScript skillNameFade;
    [SerializeField] private FadeScript skillValueFade;
    [SerializeField] private Animator explosionAnim;
    [SerializeField] private GameObject iconGo;
    [SerializeField] private Image iconImage;
    [SerializeField] private TextMeshProUGUI skillNameText;
    [SerializeField] private TextMeshProUGUI skillValueText;
    [SerializeField] private AudioSourceComponent audioSource;
    public void SetSkill(SkillContent skill)
    {
        iconImage.sprite = skill.icon;
        skillNameText.text = skill.skillName;
        skillValueText.text = skill.value.GetString(1);
    }
    public void OnDiscoverSkillAnimBegin()
    {
        headerFade.SetLerpBegin(1f);
        skillNameFade.SetLerpBegin(1f);
        skillValueFade.SetLerpBegin(1f);
        // Hidden here so that the SetActive(true) calls in BeginAnim reveal the icon and explosion
        // only when the animation actually starts.
        iconGo.SetActive(false);
        explosionAnim.gameObject.SetActive(false);
    }
    protected override void BeginAnim()
    {
        headerFade.OnLerp();
        skillNameFade.OnLerp();
        skillValueFade.OnLerp();
        iconGo.SetActive(true);
        explosionAnim.gameObject.SetActive(true);
        audioSource.Play();
    }
    public override void OnClose()
    {
        // The base close runs first, then the skill list is rebuilt from the IDs that SkillTab
        // stored before it started this animation.
        base.OnClose();
        tab.UpdateSkillList();
    }
}
