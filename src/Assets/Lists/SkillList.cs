/*
 * Builds a vertical list of skill rows inside a RectTransform, with one row for each skill whose
 * level is above zero. Each new row sits advance units below the previous one, and the container
 * height grows to match. The rows are kept in a list so they can be looked up by id and reloaded,
 * told to refresh their upgrade buttons, or destroyed on Reset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SkillList : MonoBehaviour
{
    [SerializeField]
    private GameObject skillUIprefab;
    [SerializeField]
    private RectTransform rectTransform;
    [SerializeField]
    private float advance = 100;

    private List<SkillUI> list = new List<SkillUI>();

    /// <summary>
    /// Returns the first row with a matching id, or null when no row has it.
    /// </summary>
    private SkillUI GetSkill(SKILL id)
    {
        foreach (SkillUI item in list)
            if (item.id == id)
                return item;

        return null;
    }

    public int GetListCount()
    {
        return list.Count;
    }

    public void UpdateUpgradeButtons()
    {
        foreach (SkillUI item in list)
            item.UpdateUpgradeButton();
    }

    public void Reset()
    {
        // Destroy takes effect at the end of the frame, but the list is cleared at once.
        foreach (SkillUI item in list)
            Destroy(item.gameObject);

        list.Clear();
    }

    public void LoadList(SkillDirectory directory, SkillsData data, UnityAction onUpgrade, UnityAction<SKILL> onReroll)
    {
        // The count of 18 is fixed, so data.skill and the directory must both cover indices 0 to
        // 17.
        for (int i = 0; i < 18; i++)
            if (data.skill[i].level > 0)
                AddUI(directory.Get(i), data.skill[i], onUpgrade, onReroll);
    }

    public void RerollUI(SKILL id, SkillContent content, SkillData data, UnityAction onUpgrade, UnityAction<SKILL> onReroll)
    {
        SkillUI ui = GetSkill(id);
        // An id with no row is ignored.
        if (ui)
            ui.Load(content, data, onUpgrade, onReroll);
    }
    public SkillUI AddUI(SkillContent content, SkillData data, UnityAction onUpgrade, UnityAction<SKILL> onReroll)
    {
        SkillUI ui =
            Instantiate(skillUIprefab, rectTransform).GetComponent<SkillUI>();
        // Row n sits at y = -n * advance; with advance 100, the third row (count 2) goes to -200.
        ui.transform.localPosition = new Vector3(0, list.Count * -advance);
        // Passing false keeps the local position just set.
        ui.transform.SetParent(rectTransform, false);
        ui.Load(content, data, onUpgrade, onReroll);

        list.Add(ui);

        // The height equals rows times advance, so three rows give 300.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, list.Count * advance);

        return ui;
    }
}
