/*
 * Sets up a stage scene. Start may force a stage number and then either hands Load to the
 * cinematic as its completion callback or calls Load at once and switches to the Game state. Load
 * fills static damage multipliers, builds the player's weapon shooter and base, spawns equipped
 * heroes into slots, loads the optional managers, starts the music and may start a tutorial.
 */
using UnityEngine;

public class GameLoader : MonoBehaviour
{
    [SerializeField] private int overwriteStageNo;
    [SerializeField] private Stage overwriteStage;
    [SerializeField] private TutorialManager tutorial;
    [SerializeField] private CinematicManager cinematic;
    [SerializeField] private StageManager stage;
    [SerializeField] private GoldManager gold;
    [SerializeField] private SpellHUDManager spellHUD;
    [SerializeField] private PlayerAnim player;
    [SerializeField] private Base playerBase;
    [SerializeField] private StageBGM stageBGM;

    [SerializeField] private bool playCinematics = true;

    [SerializeField] private bool spawnHeroes = true;
    /// <summary>
    /// Slot i holds the hero found at position i of the equipped list.
    /// </summary>
    [SerializeField] private Transform[] heroParent = new Transform[6];

    public void Load() {
        // Records when this session of play began.
        GameData.statistic.data.idleStartTime = System.DateTime.Now;

        EnemyBase.mobDamage = GameData.GetSkillStat(SKILL.Mob_Damage_Multiplier);
        BossBase.bossDamage = GameData.GetSkillStat(SKILL.Boss_Damage_Multiplier);

        // Spawns the shooter prefab of the equipped weapon and loads its PlayerController.
        player.InitShooter(GameDirectory.weapon.Get(GameData.weapon.data.GetEquippedWeapon().id).shooterPrefab).GetComponent<PlayerController>().Load();
        playerBase.Load();

        if (spawnHeroes) {
            for (int i = 0; i < GameData.hero.data.equippedHeroes.Count; i++)
            {
                var index = GameData.hero.data.equippedHeroes[i];
                // A negative entry marks an empty slot, which is skipped.
                if (index >= 0) {
                    var hero = Instantiate(GameDirectory.hero.Get(index).prefab, heroParent[i], false);
                    // Instantiating with worldPositionStays false keeps the prefab's local offset,
                    // so it is reset to sit exactly on the slot.
                    hero.transform.localPosition = Vector3.zero;
                    // Hero damage is the player's damage stat scaled by the Hero_Damage skill, and
                    // the level comes from that hero's saved entry.
                    hero.GetComponentInChildren<AIController>().Load(GameData.GetPlayerStat(STAT.Damage) * GameData.GetSkillStat(SKILL.Hero_Damage), GameData.hero.data.heroList[index].level);
                }
            }
        }

        if (gold) {
            gold.Load();
        }

        if (spellHUD) {
            spellHUD.Load();
        }

        if (stage) {
            stage.Load(overwriteStage);
        }

        stageBGM.PlayStageBGM();

        // Tutorials run only when the current stage is also the furthest reached: the shoot
        // tutorial at 1, the spell tutorial at 3.
        if (GameData.resource.data.stage == 1 && GameData.statistic.data.maxStage == 1) {
            tutorial.RunShootTutorial();
        } else if (GameData.resource.data.stage == 3 && GameData.statistic.data.maxStage == 3) {
            tutorial.RunSpellTutorial();
        }
    }

    private void Start() {
        // A positive value replaces the saved stage; 0 keeps it.
        if (overwriteStageNo > 0) {
            GameData.resource.data.stage = overwriteStageNo;
        }

        if (playCinematics) {
            // The cinematic is attempted only at or beyond the furthest stage reached, and only a
            // true result defers Load.
            if (GameData.resource.data.stage >= GameData.statistic.data.maxStage && cinematic.StartAnimation(GameData.resource.data.stage, Load)) {
                // does nothing, wait for Load after animation is done
            } else {
                Load();
                GameStateHandler.GlobalOnState(GameStateHandler.State.Game);
            }
        } else {
            Load();
            GameStateHandler.GlobalOnState(GameStateHandler.State.Game);            
        }
    }
}
