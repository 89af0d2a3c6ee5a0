/*
 * Asks for confirmation, then wipes progress and returns to the menu. After confirmation, game
 * data, achievements and quests are reset, the headstart is applied, the data is saved,
 * PlayerPrefs are cleared and the menu loads.
 */
using UnityEngine;

public class WipeDataManager : MonoBehaviour
{
    [SerializeField]
    private HeadstartManager headstartManager;
    [SerializeField]
    private ConfirmationPopup confirmationPopup;
    [SerializeField]
    private StatsTab stat;
    [SerializeField]
    private SpellTab spell;
    [SerializeField]
    private WeaponTab weapon;
    [SerializeField]
    private HelperTab hero;
    [SerializeField]
    private SkillTab skill;
    [SerializeField]
    private AttendanceRewardManager attendance;
    [SerializeField]
    private AchievementList achievement;
    [SerializeField]
    private QuestList quest;
    [SerializeField]
    private SceneTransition sceneTransition;

    private void WipeData()
    {
        // Runs reset, headstart and save in that order, so the saved data is the reset state plus
        // whatever OnHeadstart applies.
        GameData.ResetData();
        achievement.ResetAchievementsData();
        quest.ResetQuestsData();
        headstartManager.OnHeadstart();
        GameData.SaveData();
        PlayerPrefs.DeleteAll();
        sceneTransition.LoadMenu();
    }

    public void OnWipeData()
    {
        // WipeData runs only as this popup's confirm callback.
        confirmationPopup.SetConfirmationPopup("Wipe Data", "<b>Are you sure you want to wipe all existing data</b>? <color=red><i><b>This action cannot be undone.</b></i></color>", WipeData);
    }
}
